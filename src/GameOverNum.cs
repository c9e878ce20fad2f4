/*
 * Fills the game-over screen from the run's global results and banks the score into the saved coin
 * total.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverNum : MonoBehaviour
{
    public Text Distance;
    public Text Coins;
    public Text AirTime;
    public Text Flip;
    public RawImage DieReason;

    public RawImage RawImage;
    // Use this for initialization
    void Start()
    {
        Debug.Log("akls-1-----GameOverNum---Start");
        Global.myUserData.MusicPlay_1 = 0;
        // Start runs once, so the score is added to the saved coins a single time.
        Global.myUserData.coin += Global.Score;
        if (Global.myUserData.SoundPlay == 0)
        {
            transform.GetComponent<AudioSource>().Stop();
        }
        if (Global.myUserData.SoundPlay == 1)
        {
            transform.GetComponent<AudioSource>().Play();
        }
        // Shows the photo kept in Global.T and picks the death-reason picture by DieNum 0 to 3;
        // other values leave the image unchanged.
        RawImage.texture = Global.T;
        if (Global.DieNum == 0)
        {
            DieReason.texture = (Texture2D)Resources.Load("Brokenneck");

        }
        else if (Global.DieNum == 1)
        {
            DieReason.texture = (Texture2D)Resources.Load("crash");

        }
        else if (Global.DieNum == 2)
        {
            DieReason.texture = (Texture2D)Resources.Load("outoffuel");
        }
        else if (Global.DieNum == 3)
        {
            DieReason.texture = (Texture2D)Resources.Load("turnover");
        }
        
    }

    // Update is called once per frame

    void Update()
    {
        // Labels are rebuilt every frame from the global totals.
        Distance.text = LocalizationManager.ChangeString("DISTANCE : ", "距离 : ") + Global.Meters.ToString("0") + LocalizationManager.ChangeString("m", "米"); 
        Coins.text = LocalizationManager.ChangeString("COINS : ", "金币 : ") + Global.Score.ToString();
        AirTime.text = LocalizationManager.ChangeString("AIR TIME : ", "飞跃时间 : ") + Drive.MoneyAll;
        Flip.text = LocalizationManager.ChangeString("FLIP : ", "空翻 : ") + AngelTime.TimeAll;
        // Updates the best distance for the selected map and saves only when it improves, so an
        // unchanged distance is not saved again.
        foreach (Map it in Global.myUserData.mapList)
        {
            if (it.mapID == Global.SelectMapID)
            {
                if (Global.Meters > it.bestDistance)
                {
                    it.bestDistance = (int)Global.Meters;
                    Global.SaveUserData();
                }
                break;
            }
        }
    }
}
