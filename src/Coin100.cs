/*
 * Pickup spinning RotateSpeed degrees per frame about y; any 2D collision adds AddScore to
 * Global.Score and destroys it.
 */
using UnityEngine;

public class Coin100 : MonoBehaviour
{
    int PointX;
    int PointY;
    int PointZ;
    public int RotateSpeed = 2;
    public int AddScore = 200;
    void Start()
    {

    }

    void Update()
    {
        transform.Rotate(new Vector3(PointX, PointY + RotateSpeed, PointZ));

    }
    private void OnCollisionEnter2D(Collision2D collision2D)
    {
        Global.Score += AddScore;
        Destroy(gameObject);
    }
}
