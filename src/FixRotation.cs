/*
 * Locks the object's right axis to its starting direction each frame.
 */
using UnityEngine;

public class FixRotation : MonoBehaviour {

    Vector3 right;
    void Start()
    {
        right = transform.right;
    }
	void Update () {
        transform.right = right;
    }
}
