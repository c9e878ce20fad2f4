/*
 * Defines the saved player data (cars, maps, coins, sound switches) and the static Global state
 * shared across scenes. LoadUserData fills Global.myUserData from the "UserData" PlayerPrefs JSON
 * or builds a new player, and SaveUserData writes the whole object back. GameOver and
 * GameResurgence pause time and hand the screen to UIManager, or return to the menu through
 * LoadScene when no UI is registered.
 */
using UnityEngine;
using System.Collections.Generic;

public class Car_Engine
{
	public bool addCar;      //是否购买汽车
	public int engineLevel;     //引擎级别
	public int engineMaxLevel;      //引擎最大级别
}

public class Car
{
	public int carID;
	public int Level_0;
	public int Level_1;
	public int Level_2;
	public int Level_3;
	public int Change;
}

public class Map
{
	public int mapID;
	public int bestDistance;
	/// <summary>
	/// A new map's first distance goal is 400.
	/// </summary>
	public int AimNum=400;
}

public class UserData
{
	public int SoundPlay=1;
	public int MusicPlay=1;
	public int UpdaMusic=1;
	public int MusicPlay_1=1;
	/// <summary>
	/// Runs for every new UserData, including the one the JSON deserializer creates before filling
	/// in the saved values.
	/// </summary>
	public long coin=int.Parse(AndroidSDK.Gold);  //金币数

    public List<Map> mapList = new List<Map>();     //地图

    public List<Car> carList = new List<Car>();     //汽车列表

}


public static class Global
{
    public static GameObject UI = null;    
    public static UserData myUserData = null;             //玩家信息
    public static int SelectMapID = 0;                  //选中地图
    public static int SelectCarID = 0;                  //选中车辆
    public static string CurrentUI = "SelectMap";                 // 当前UI界面
    public static CarStatusEnum CarStatus = CarStatusEnum.None;    // 汽车状态  
	public static float Meters=0;                                  // 前进距离
    public static float aim=0;                                      //终达到的距离                   
    public static float best=0;                                     //最远距离
	public static int Score=0;        //反回的最得分数...........
    public static int AIM = 400;                                    //新距离
	public static int DieNum=0;        //死亡后是否放不起复活浮动窗口
    public static Texture2D T = new Texture2D(512, 512);            //截屏
	public static float Oil;          //游戏中游戏开始汽油
	public static GameObject drive;    //复活

    // 游戏结束调用
    public static void GameOver()
    {
        CurrentUI = "GameOver";
        AndroidSDK.Instance.Pro_InterstitialAdShow(null, null, null, null);
        AndroidSDK.Instance.CAll_DestroyBannerAd();
        SelectCarID = 1;
        CarStatus = CarStatusEnum.None;
        Time.timeScale = 0;
        Drive.CarDeath = false;
        if (UI!=null)
        {
            // Global.UI must carry a UIManager; setting its SetCurrentUI switches the screen while
            // time stays at 0.
            UI.GetComponent<UIManager>().SetCurrentUI = "GameOver";
        }
        else
        {
            CurrentUI = "SelectMap";
            // The menu is loaded instead, so time runs again.
            Time.timeScale = 1;
            // CurrentUI is now "SelectMap", so LoadScene goes on to the "UI" scene.
            Application.LoadLevel("LoadScene");
        }        
    }
    //游戏复活调用
    public static void GameResurgence(GameObject _drive)
    {
        CurrentUI = "GameResurgence";
        // GetCurrentCar returns null when no car has SelectCarID, so the selected car must be in
        // carList here.
        SelectCarID = GetCurrentCar().carID;
        CarStatus = CarStatusEnum.None;
        Time.timeScale = 0;
        Drive.CarDeath = false;
        if (UI != null)
        {
            UI.GetComponent<UIManager>().SetCurrentUI = "GameResurgence";
            // The car object is stored only when a UI is registered.
            drive = _drive;
        }
        else
        {
            CurrentUI = "SelectMap";
            // The menu is loaded instead, so time runs again.
            Time.timeScale = 1;
            Application.LoadLevel("LoadScene");
        }
    }
    // 选中当前车
    public static Car GetCurrentCar()
    {
        foreach (Car car in myUserData.carList)
        {
            if (car.carID == SelectCarID)
            {
                return car;
            }
        }
        return null;
    }
    // 加载玩家数据
    public static void LoadUserData()
    {
        string jsonUserData = PlayerPrefs.GetString("UserData");
        // PlayerPrefs returns an empty string for a missing key, so a first launch lands here. It
        // gets one car, ID 1, at level 1 in all four slots, and one map, ID 0.
        if (jsonUserData == string.Empty || jsonUserData == null)
        {
            myUserData = new UserData();
			for(int i=1;i<2;i++)
            {
                Car car = new Car();
                car.carID = i;
                car.Level_0 = 1;
                car.Level_1 = 1;
                car.Level_2 = 1;
                car.Level_3 = 1;
                myUserData.carList.Add(car);
            }
            for (int i = 0; i < 1; i++)
            {
                Map map = new Map();
                map.mapID = i;
                map.bestDistance = 0;
                myUserData.mapList.Add(map);
            }

        }
        else
        {
            myUserData = Newtonsoft.Json.JsonConvert.DeserializeObject<UserData>(jsonUserData);
        }
    }
    // 保存玩家数据
    public static void SaveUserData()
    {
        Debug.Log("存档问题");
        string jsonUserData = Newtonsoft.Json.JsonConvert.SerializeObject(myUserData);
        Debug.Log(jsonUserData);
        PlayerPrefs.SetString("UserData", jsonUserData);
    }
    // 添加玩家金币
    public static void AddUserCoin(int addCoin)
    {
        // The total is saved at once, so 100 coins plus a 7500 pack persists as 7600.
        myUserData.coin += addCoin;
        SaveUserData();
    }
}
