/*
 * Holds the left and right distance joints that BridgeBuilder configures.
 */
using UnityEngine;

public class BridgeNode : MonoBehaviour{
	public DistanceJoint2D leftJoint;
	public DistanceJoint2D rightJoint;
	void Start () {
		
	}
	
	void Update () {
		
	}
}
