using UnityEngine;

public class Oil : MonoBehaviour
{
	private int PointX;                          // X旋转点
	private int PointY;                          // Y旋转点
	private int PointZ;                          // Z旋转点
	private bool RoundThis = false;               // 是否绕该旋转点为中心 旋转，即自转
	private int RotateSpeed = 3;                  // 该物体的旋转速度
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spinning starts the first time a camera sees the pickup.
		if(RoundThis){
			transform.Rotate(new Vector3(PointX, PointY + RotateSpeed, PointZ));
		}
	}

	void OnBecameVisible(){

		RoundThis = true;

	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// Matches the car by the name LoadDataUI gives it. Other colliders are ignored.
		if (other.name=="v"+Global.SelectCarID)
		{
			Global.Oil=1f;

			Destroy(this.gameObject);


		}
	}
}
