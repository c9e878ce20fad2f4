/*
 * Asks the current Android activity to run showChap and showBanner, then loads the selected map
 * scene when CurrentUI is "GameUI" and the "UI" scene otherwise.
 */
using UnityEngine;

public class LoadScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		using (AndroidJavaClass jo = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject activity = jo.GetStatic<AndroidJavaObject> ("currentActivity"))
		{
			activity.Call ("showChap");
			//转动banner
			activity.Call ("showBanner");
		}
        Debug.Log("akls-1----------LoadScene---");
        if (Global.CurrentUI == "GameUI")
        {
            // Scene names are "map" plus the ID, so SelectMapID 2 loads map2.
            Application.LoadLevel("map" + Global.SelectMapID.ToString());

        }
        else
        {
            Application.LoadLevel("UI");
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
