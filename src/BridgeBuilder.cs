/*
 * Builds a jointed bridge at start from this object to EndPoint. It cuts the span into Step equal
 * pieces, spawns a BridgePart resource at each midpoint and links neighbours through their
 * BridgeNode distance joints. The end parts are pinned to world points.
 */
using UnityEngine;

public class BridgeBuilder : MonoBehaviour{
	public int Step;
	public float StepDistance;
	public GameObject EndPoint;
	void Start () {
		Vector3 Pos0 = transform.position;
		Vector3 Pos1 = EndPoint.transform.position;
		// Example: from (0,0) to (10,0) with Step 5, each piece is (2,0) and parts sit at x 1, 3,
		// 5, 7, 9.
		Vector3 BridgeSize = (Pos1 - Pos0) / Step;
		float Distance = BridgeSize.magnitude;

		BridgeNode LastStepBridge = null;

		for (int i = 0; i < Step; i++)
		{
			Vector3 PrePos = Pos0 + i * BridgeSize;
			Vector3 NextPos = PrePos + BridgeSize;
			Vector3 midPos = (PrePos + NextPos) * 0.5f;

			GameObject step = Instantiate(UnityEngine.Resources.Load("BridgePart"), midPos, Quaternion.identity) as GameObject;
			step.transform.localScale = new Vector3(Distance+StepDistance, 0.4f, 10f);
			BridgeNode stepNode = step.GetComponent<BridgeNode>();

			if (LastStepBridge != null)
			{
				LastStepBridge.rightJoint.connectedBody = step.GetComponent<Rigidbody2D>();
				stepNode.leftJoint.connectedBody = LastStepBridge.GetComponent<Rigidbody2D>();

				// Anchors of ±0.5 are local, so the x scale stretches them toward each part's
				// ends.
				stepNode.leftJoint.anchor = new Vector2(-0.5f, 0);
				stepNode.leftJoint.connectedAnchor = new Vector2(0.5f, 0);
				stepNode.leftJoint.distance = StepDistance;

				LastStepBridge.rightJoint.anchor = new Vector2(0.5f, 0);
				LastStepBridge.rightJoint.connectedAnchor = new Vector2(-0.5f, 0);
				LastStepBridge.rightJoint.distance = StepDistance;

				if (i == Step - 1)
				{
					stepNode.rightJoint.connectedAnchor = NextPos;
				}
			}
			else
			{
				// With no connected body, the connected anchor is a world point, pinning the first
				// part to the span start.
				stepNode.leftJoint.connectedAnchor = PrePos;
				stepNode.leftJoint.distance = StepDistance;
			}
			LastStepBridge = stepNode;
		}
	}

	void Update () {
		
	}
}
