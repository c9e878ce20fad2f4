using UnityEngine;

/// <summary>
/// Has no behaviour of its own.
/// </summary>
public class DriveAimMap0 : MonoBehaviour {

    public DriveAimMap0()
    { }
	// Use this for initialization
	public static void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        
	}
}
