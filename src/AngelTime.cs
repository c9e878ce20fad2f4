/*
 * Counts rotations flagged by AngleV.AngleVAll each fixed step and shows the running count.
 * Rotations within about 180 steps of each other add up, and the label hides 60 steps after the
 * latest.
 */
using UnityEngine;
using UnityEngine.UI;
public class AngelTime : MonoBehaviour{
	public static int TimeAll = 0;
	private int FlyTime;
	public Text b;
	int All;
	void Start () {
		All = 0;
		transform.GetComponent<Text>().enabled = false;
	}
	void FixedUpdate () {
		if (AngleV.AngleVAll ==true)
        {
			TimeAll++;
			All++;
			FlyTime = 180;
			transform.GetComponent<Text>().enabled = true;
			b.text = All + LocalizationManager.ChangeString("×FLIP", "×空翻");
            Camera.main.transform.Find("coinSound").GetComponent<AudioSource>().Play();
		}
		if (FlyTime > 0)
        {
			FlyTime--;
        }
		if (FlyTime < 120)
        {
			transform.GetComponent<Text>().enabled = false;
		}
        if (FlyTime == 0)
        {
			All = 0;
		}
	}
}
