using UnityEngine;
using UnityEngine.UI;

public class GameUI_Data : MonoBehaviour {

    public Text meters;
    public Image oil;
    public Text score;
    public int Best_0 = 0;
    public int Best_1 = 0;
    public int Best_2 = 0;
    public int Best_3 = 0;

    public int[] distance;
    public int[] distance_1;
    public int AimNum_1=0;
    public int i;

    // Use this for initialization
    void Start()
    {

        // Resets the run distance each time this UI starts so goal checks begin from zero.
        Global.Meters = 0;

    }

    // Update is called once per frame
    void Update()
    {

        // Global.Oil feeds fillAmount directly, so it is expected in the 0 to 1 range; pickups
        // refill it to 1.
        oil.fillAmount = Global.Oil;
        score.text = LocalizationManager.ChangeString("Score：", "获得分数：") + Global.Score.ToString();
        SetBest();
    }

    /// <summary>
    /// Runs every frame. It pays the reward for the current distance goal on the selected map,
    /// moves the goal forward, and redraws the distance text.
    /// </summary>
    public void SetBest()
    {
        foreach (Map mp in Global.myUserData.mapList)
        {
            if (mp.mapID == Global.SelectMapID)
            {
                AimNum_1 = mp.AimNum;
                // i starts at 0 in each run; it is taken from the saved goal, so a later run pays
                // the reward of the goal it is on.
                if (i == 0) i = System.Array.IndexOf(distance, mp.AimNum);
                // Rewards are paid only below 4001 m, once a goal. distance_1[i] is the reward for
                // goal i and distance[i + 1] is the next goal, so both arrays share index i and must
                // be at least i + 1 long.
                if (Global.Meters > mp.AimNum&&Global.Meters<4001&&i<distance.Length)
                {
					Global.myUserData.coin += distance_1[i];
					Global.Score += distance_1[i];
                    // On the last entry of distance the goal stays where it is and i moves past
                    // the end, so the last goal is not paid again in this run.
                    if (i + 1 < distance.Length)
                    {
                        mp.AimNum = distance[i + 1];
                        AimNum_1 = mp.AimNum;
                    }
                    i++;
                    // Saves at once so the coins paid for a goal are kept even if the run ends
                    // straight after.
                    Global.SaveUserData();
                }
                // Each map id has its own Best field, but all four branches build the same text.
                if (mp.mapID == 0)
                {
                    Best_0 = mp.bestDistance;
                    meters.text = Global.Meters.ToString("0") + LocalizationManager.ChangeString("m/", "米/") + AimNum_1.ToString("0") + LocalizationManager.ChangeString("m(Best:", "米(最远距离:") + Best_0 + LocalizationManager.ChangeString("m)", "米)");
                }
                else if (mp.mapID == 1)
                {
                    Best_1 = mp.bestDistance;
                    meters.text = Global.Meters.ToString("0") + LocalizationManager.ChangeString("m/", "米/") + AimNum_1.ToString("0") + LocalizationManager.ChangeString("m(Best:", "米(最远距离:") + Best_1 + LocalizationManager.ChangeString("m)", "米)");
                }
                else if (mp.mapID == 2)
                {
                    Best_2 = mp.bestDistance;
                    meters.text = Global.Meters.ToString("0") + LocalizationManager.ChangeString("m/", "米/") + AimNum_1.ToString("0") + LocalizationManager.ChangeString("m(Best:", "米(最远距离:") + Best_2 + LocalizationManager.ChangeString("m)", "米)");
                }
                else if (mp.mapID == 3)
                {
                    Best_3 = mp.bestDistance;
                    meters.text = Global.Meters.ToString("0") + LocalizationManager.ChangeString("m/", "米/") + AimNum_1.ToString("0") + LocalizationManager.ChangeString("m(Best:", "米(最远距离:") + Best_3 + LocalizationManager.ChangeString("m)", "米)");
                }

            }
        }
    }

}
