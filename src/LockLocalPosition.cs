/*
 * Pins the object to its starting local position and keeps its local z rotation between 15 and 165
 * degrees, doing both in FixedUpdate and in Update. Touching a map or bridge collider marks the
 * car dead.
 */
using UnityEngine;

public class LockLocalPosition : MonoBehaviour {

    private Vector3 pos;
	// Use this for initialization
	void Start () {
        pos = this.transform.localPosition; 
	}

    void FixedUpdate()
    {
        this.transform.localPosition = pos;
        // Euler angles read back between 0 and 360, so a tilt of -10 reads as 350, falls in the
        // above-300 band and snaps to 15, while a reading of 200 snaps to 165 below.
        if (this.transform.localEulerAngles.z < 15 ||
            this.transform.localEulerAngles.z > 300)
        {
            this.transform.localEulerAngles = new Vector3(
                this.transform.localEulerAngles.x,
                this.transform.localEulerAngles.y,
                15);
        }
        if (this.transform.localEulerAngles.z > 165)
        {
            this.transform.localEulerAngles = new Vector3(
                this.transform.localEulerAngles.x,
                this.transform.localEulerAngles.y,
                165);
        }
    }
	// Update is called once per frame
	void Update () {
        this.transform.localPosition = pos;
        if (this.transform.localEulerAngles.z < 15 ||
            this.transform.localEulerAngles.z > 300)
        {
            this.transform.localEulerAngles = new Vector3(
                this.transform.localEulerAngles.x,
                this.transform.localEulerAngles.y,
                15);
        }
        if (this.transform.localEulerAngles.z > 165)
        {
            this.transform.localEulerAngles = new Vector3(
                this.transform.localEulerAngles.x,
                this.transform.localEulerAngles.y,
                165);
        }
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "Map0" ||
            other.name == "Map1" ||
            other.name == "Map2" ||
            other.name == "Map3" ||
            other.name == "BridgePart(Clone)")
        {
            // Both Drive statics are set together for any of the five collider names; all other
            // colliders are ignored.
            Drive.TimeV1D = 170;
            Drive.CarDeath = true;
        }

    }
}
