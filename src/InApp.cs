/*
 * Fills two UI columns with coin amounts and prices from parallel arrays and sells coin packs. A
 * button passes an index, and the matching price and merchandise ID go to the pay call. Coins are
 * credited through Global.AddUserCoin only when the callback reports success.
 */
using UnityEngine;
using UnityEngine.UI;

public class InApp : MonoBehaviour {

    // Use this for initialization
    public GameObject CoinList;
    public GameObject PriceList;
    string[] GameCoin = new string[] {"1500","3000","7500","20000","40000","200000" };
    string[] Price = new string[] { "$15", "$30", "$75", "$200", "$400", "$2000" };

    string[] MerchandiseID = new string[] { "coin_0", "coin_100", "coin_200",
                                            "coin_300", "coin_400", "coin_500"};

    void Start()
    {
        LoadUIData();
        Init_GoogleMarket();
    }
    /// <summary>
    /// Child i of each list gets array entry i, so neither list may have more than six children.
    /// </summary>
    void LoadUIData() {
          for (int i = 0; i < CoinList.transform.childCount; i++)
        {
            CoinList.transform.GetChild(i).GetComponent<Text>().text = GameCoin[i];
        }
          for (int i = 0; i < PriceList.transform.childCount; i++)
          {
              PriceList.transform.GetChild(i).GetComponent<Text>().text = Price[i];
          }
        
    }
    public void InApp_BuyGameCoin(int index)
    {
         if(index>MerchandiseID.Length-1)
        {
            return;
        }
        // The amount is parsed before the pay call and captured by the callback; index 2, for
        // example, credits 7500 coins for "$75".
        int coin = int.Parse(GameCoin[index]);
        // 支付成功("1")后才加金币
        AndroidSDK.Instance.Call_Pay(Price[index], string.Empty, MerchandiseID[index], delegate (string succ)
        {
            if (succ == "1")
            {
                Global.AddUserCoin(coin);
            }
        });
    }
    void Init_GoogleMarket() {
        
        InAppManager.init();
       
    }
}
