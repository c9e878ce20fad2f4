/*
 * Spins about z only while visible. A trigger from the selected car adds CoinMoney to
 * Global.Score, removes the coin and plays or stops the coin sound per SoundPlay.
 */
using UnityEngine;

public class Coin20 : MonoBehaviour
{
    int PointX;
    int PointY;
    int PointZ;
    public int RotateSpeed = 4;
    public int CoinMoney = 100;
    int MoveLong;
    int AddSocre;
    bool RoundThis;
    void Start()
    {

    }

    void Update()
    {
        if(RoundThis == true)
        {
            transform.Rotate(new Vector3(PointX, PointY, PointZ + RotateSpeed));
        }
    }
    private void OnBecameVisible()
    {
        RoundThis = true;
    }
    private void OnBecameInvisible()
    {
        RoundThis = false;
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        // Example: SelectCarID 2 matches only an object named v2; other triggers are ignored.
        if (other.name == "v" + Global.SelectCarID)
        {
            Global.Score += CoinMoney;
            // Destroy is deferred to frame end, so the sound code below still runs.
            Destroy(gameObject);
            if (Global.myUserData.SoundPlay == 1)
            {
                Camera.main.transform.Find("coinSound").GetComponent<AudioSource>().Play();
            }

            if (Global.myUserData.SoundPlay == 0)
            {
                Camera.main.transform.Find("coinSound").GetComponent<AudioSource>().Stop();
            }
        }
    }
}
