/*
 * Pulls the main camera back as the car gets faster. An accumulator grows or shrinks by 0.05 per
 * frame as horizontal speed rises or falls. Camera distance is the starting distance plus the
 * accumulator, capped at 20.
 */
using UnityEngine;

public class CameraSpeed : MonoBehaviour
{
    public Drive drive;
    float delTime;
    Vector3 oldPosition;
    float newZ;
    float OldZ;
    float SpeedNow;
    float SpeedAll;
    const float SpeedAdd = 0.05f;
    float SpeedPlus = 0.01f;
    void Start()
    {
        oldPosition = Camera.main.transform.position;
        newZ = Mathf.Abs(oldPosition.z);
        OldZ = oldPosition.z;
    }

    void Update()
    {
        delTime = delTime + Time.deltaTime;
        // Below a speed of 20, SpeedPlus keeps its last value; initially that is 0.01.
        if (Mathf.Abs(drive.rigid.velocity.x) > 20)
        {
            if (Mathf.Abs(drive.rigid.velocity.x) - SpeedNow > 0)
            {
                SpeedPlus = SpeedAdd;
            }
            else if (Mathf.Abs(drive.rigid.velocity.x) - SpeedNow == 0)
            {
                SpeedPlus = 0;
            }
            else
            {
                SpeedPlus = -SpeedAdd;
            }
        }
        SpeedAll += SpeedPlus;
        if (SpeedAll < 0)
        {
            SpeedAll = 0;
        }
        // Example: start z of -10 and SpeedAll 4 give newZ 14, so the camera moves to z -14.
        newZ = SpeedAll + Mathf.Abs(OldZ);
        SpeedNow = Mathf.Abs(drive.rigid.velocity.x);
        if (newZ > 20)
        {
            newZ = 20;
        }
        Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, -newZ), 1f);
    }
}
