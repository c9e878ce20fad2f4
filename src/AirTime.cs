/*
 * Shows an air-time bonus label driven each frame by the static Drive.AddFlyCoin. A nonzero value
 * rearms a 40-frame countdown and picks the localized bonus text, and zero runs the countdown
 * until the label hides.
 */
using UnityEngine;
using UnityEngine.UI;
public class AirTime : MonoBehaviour{
	private int TimeAll;
	private bool ShowAirTime;
	private int FlyTime;
	public GameObject a;
	public Text b;
	void Start () {
		TimeAll = 0;
		FlyTime = 0;
		transform.GetComponent<Text>().enabled = false;
	}
	
	void Update () {
		if (Drive.AddFlyCoin != 0)
		{
			TimeAll = 40;
		}
		if (Drive.AddFlyCoin == 1)
		{
			// Only value 1 enables the label; values 2 to 4 change only its text.
			transform.GetComponent<Text>().enabled = true;
			b.text = LocalizationManager.ChangeString("AIR TIME\n+25", "飞跃时间\n+25");
		}
		else if (Drive.AddFlyCoin == 2)
		{
			b.text = LocalizationManager.ChangeString("AIR TIME\n+100", "飞跃时间\n+100");
			Debug.Log("akls-1-----AirTime---Update");
		}
		else if (Drive.AddFlyCoin == 3)
		{
			b.text = LocalizationManager.ChangeString("AIR TIME\n+200", "飞跃时间\n+200");
		}
		else if (Drive.AddFlyCoin == 4)
		{
			b.text = LocalizationManager.ChangeString("AIR TIME\n+500", "飞跃时间\n+500");
		}
		else if (Drive.AddFlyCoin == 0)
        {
			TimeAll = TimeAll - 1;
			// Hides on the 40th consecutive frame with AddFlyCoin at zero.
			if (TimeAll == 0)
            {
				transform.GetComponent<Text>().enabled = false;
			}
        }
	}
}
