/*
 * Sets up each scene: caps the frame rate at 60, creates the Canvas prefab and loads saved data
 * once. Outside the "UI" scene it also spawns the selected car at StartPoint and hands it to the
 * Follow component on this object.
 */
using UnityEngine;

public class LoadDataUI : MonoBehaviour {

	// Use this for initialization
    public GameObject StartPoint;

    void Awake()
    {
        Application.targetFrameRate = 60;
    }
	void Start () {

        GameObject UI = Instantiate(Resources.Load("Canvas")) as GameObject;
        UI.name = "Canvas";

        if (Global.myUserData == null)
        {
            Global.LoadUserData();
        }
        if (Application.loadedLevelName != "UI")
        {
            GameObject Car = Instantiate(Resources.Load("v" + Global.SelectCarID.ToString())) as GameObject;
            Car.transform.position = StartPoint.transform.position;
            // The name must equal "v" plus the car ID, because Oil pickups compare the colliding
            // object's name against it.
            Car.name = "v" + Global.SelectCarID.ToString();
            transform.GetComponent<Follow>().SetTarget(Car);
        }
	}
	// Update is called once per frame
	void Update () {

	}

}
