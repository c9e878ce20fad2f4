using UnityEngine;

public class MusicSwitch : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{
		MusicSwitchs();
	}

	public void MusicSwitchs()
	{
		// Music plays only while both flags are 1. Because this is checked every frame, turning
		// either flag off stops the music at once.
		int music=Global.myUserData.MusicPlay;

		if (music==1&&Global.myUserData.MusicPlay_1==1)
		{
			if (!transform.GetComponent<AudioSource>().isPlaying)
			{
				
				transform.GetComponent<AudioSource>().Play();
			}									

		}
		else
		{
		
			transform.GetComponent<AudioSource>().Stop();

		}
	
	
	}
}
