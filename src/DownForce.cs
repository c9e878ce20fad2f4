/*
 * Empty component; its Start and Update methods have no body.
 */
using UnityEngine;

public class DownForce : MonoBehaviour{
    void Start () {
		
	}
	
	void Update () {
		
	}
}
