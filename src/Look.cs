using UnityEngine;

public class Look : MonoBehaviour {
	public GameObject Target;     //  输入“TargetGameObject”以允许屏幕辅助物体不断移动到此物体处
	// Use this for initialization
	void Start () {
	}	
	// Update is called once per frame
	void Update () {
		if (Target != null) {
			// Turns this object so its right axis points at Target. If both positions are equal,
			// the normalized vector is zero.
			Vector3 vector = Target.transform.position - this.transform.position;
			vector.Normalize ();
			this.transform.right = vector;
		}
	}
}
