/*
 * Drives the menu and in-game panels of a car game. Each direct child of this object is a panel,
 * and assigning SetCurrentUI shows one panel by name, first running that panel's setup in InitUI.
 * The menu path runs SelectMap, then SelectCar, then UpgradeCar. BuyMap, BuyCar and LevelUp are
 * overlays that keep their parent panel visible, and the upgrade panel's forward button loads
 * LoadScene to start a run. Purchases and upgrades change Global.myUserData and save it after each
 * change. Fields carry state between calls: CarUpgrade and UpdataCarImage fill ImageNum, LevelNum,
 * coinNum and MaxNum for ClickDetermine, and SelectMap and SelectCar fill MapNum, CarNum and the
 * prices that ClickMapBuy and ClickCarBuy charge.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Write-only. Assigning records the name in Global.CurrentUI and then shows that panel. A name
    /// that matches no child panel is still recorded but changes nothing on screen.
    /// </summary>
    [HideInInspector]
    public string SetCurrentUI 
    {
        set 
        {
            Global.CurrentUI = value;
            ShowUI(value);
        }
    }
    /// <summary>
    /// Icons of the four upgradeable parts, filled from carData.costpart_1 in InitUI_UpgradeCar.
    /// </summary>
    public Image Button_image1, Button_image2, Button_image3, Button_image4;
    /// <summary>
    /// On the upgrade panel, part N (1 to 4) uses a price label (text, text_2, text_4, text_6), a
    /// level label (text_1, text_3, text_5, text_7) and a name label (text_14 to text_17). text_8
    /// and text_9 hold the LevelUp overlay's message and button caption.
    /// </summary>
    public Text text, text_1, text_2, text_3, text_4, text_5, text_6, text_7, text_8;
    /// <summary>
    /// text_10 and text_13 are the BuyMap message and caption, and text_11 and text_12 are the
    /// BuyCar ones. text_18 to text_20 are lock labels of maps 1 to 3, cleared once a map is owned,
    /// and text_29 names map 0.
    /// </summary>
    public Text text_9, text_10, text_11, text_12, text_13, text_14, text_15, text_16, text_17, text_18, text_19, text_20, text_29;
    /// <summary>
    /// text_21 to text_23 name maps 1 to 3 once they are unlocked. text_24 to text_28 are lock
    /// labels of cars 2 to 6, cleared once the car is owned.
    /// </summary>
    public Text text_21, text_22, text_23, text_24, text_25, text_26, text_27, text_28;
    /// <summary>
    /// Set by BuyCoinConfirm and reset to 0 by UpdataCarImage when an affordable upgrade dialog
    /// opens.
    /// </summary>
    public int BuyCoin;                                                     // 解锁汽车
    /// <summary>
    /// Set to 1 when the BuyCar overlay opened without enough coins. ClickCarBuy then only closes
    /// the overlay while the balance still falls short.
    /// </summary>
    public int BuyCarCoin;                                                  // 解锁汽车判断
    /// <summary>
    /// Set to 1 when the BuyMap overlay opened without enough coins. ClickMapBuy reads it the same
    /// way ClickCarBuy reads BuyCarCoin.
    /// </summary>
    public int BuyMapCoin_1;                                                // 解锁地图判断
    /// <summary>
    /// Price of the map last picked in SelectMap, read from that map button's MapCoin component.
    /// ClickMapBuy subtracts it.
    /// </summary>
    public int Mapcoin_3;                                                   // 地图花费
    /// <summary>
    /// Price of the car last picked in SelectCar, read from its button's MapCoin component.
    /// ClickCarBuy subtracts it.
    /// </summary>
    public int CarCoin_3;                                                   // 汽车花费
    /// <summary>
    /// Id of the map last picked. ClickMapBuy adds it to the owned list, and MapColourChange
    /// unlocks its button.
    /// </summary>
    public int MapNum;
    /// <summary>
    /// Id of the car last picked by its toggle. It stays 0 until a toggle fires, and
    /// SelectCar_RightButton treats 0 as going straight to the upgrade panel.
    /// </summary>
    public int CarNum;
    /// <summary>
    /// Which main panel InitUI last set up (1 SelectMap, 2 SelectCar, 3 UpgradeCar), so CoinBack
    /// can return to it.
    /// </summary>
    public int NameNum;
    public int BueCoin;
    /// <summary>
    /// CarData of the current preview model. Prices, part names and icons of the upgrade panel come
    /// from it, so it must belong to the selected car before UpgradeCar or LevelUp is shown.
    /// </summary>
    public CarData carData;


    public GameObject Music;                                                // 音乐开关
    public GameObject Sound;                                                // 音效开关
    public GameObject Back;
    public GameObject MapButton1, MapButton2, MapButton3;
    public GameObject CarButton1, CarButton2, CarButton3, CarButton4, CarButton5;
    public GameObject Button_up1, Button_up_2, Button_up_3;
    /// <summary>
    /// Confirm buttons of the BuyMap, BuyCar and LevelUp overlays. They are hidden when the player
    /// can't afford the item.
    /// </summary>
    public GameObject MayBuy, CarBuy,LeveBuy;
    /// <summary>
    /// Buttons offering coins for watching an ad. They are shown only when
    /// AndroidSDK.IfShowFreeButton is the string "1".
    /// </summary>
    public GameObject FreeGlobalButton_up, FreeGlobalButton_Car, FreeGlobalButton_Map;
    /// <summary>
    /// Preview model of the selected car. It is destroyed and replaced whenever another car is
    /// previewed.
    /// </summary>
    private GameObject selectCarG;
    /// <summary>
    /// Spot where preview models are placed. Start looks it up by name when the scene is named UI.
    /// </summary>
    public GameObject CarPoint;
    /// <summary>
    /// Part (1 to 4) chosen in CarUpgrade. ClickDetermine upgrades this part.
    /// </summary>
    private int ImageNum;
    /// <summary>
    /// 1 while the advance control (D key or on-screen button) is held, so releasing brake can fall
    /// back to speedup; ButtonRetreatState does the same for brake.
    /// </summary>
    private int ButtonAdvanceState = 0;
    private int ButtonRetreatState = 0;
    /// <summary>
    /// Level of the chosen part, set in UpdataCarImage and raised by ClickDetermine before it is
    /// written back to the car.
    /// </summary>
    private int LevelNum;
    /// <summary>
    /// Price of the next upgrade, set by Coinselect and charged by ClickDetermine.
    /// </summary>
    private int coinNum;
    /// <summary>
    /// Level cap of the last part passed to MAXLevel, which stores it here as a side effect.
    /// </summary>
    private int MaxNum;

    /// <summary>
    /// Best-distance labels of maps 0 to 3 on the map panel.
    /// </summary>
    public Text Best_0;
    public Text Best_1;
    public Text Best_2;
    public Text Best_3;
    /// <summary>
    /// Best distance on the selected map: BestSeleCar is shown on the car panel and BestCarUpdata
    /// on the upgrade panel.
    /// </summary>
    public Text BestSeleCar;
    public Text BestCarUpdata;

    

    /// <summary>
    /// Maps panel names to panel objects. It is built once in Start from this object's direct
    /// children, and ShowUI only knows these names.
    /// </summary>
    Dictionary<string, GameObject> UITable = new Dictionary<string, GameObject>();
    // Start is called before the first frame update
    void Start()
    {
        // Dictionary.Add throws on a repeated key, so child panel names must be unique.
        foreach (Transform item in transform)
        {
            UITable.Add(item.name, item.gameObject);
        }
        // Opens the panel recorded in Global.CurrentUI, which the scene-loading methods set just
        // before loading. This runs before the CarPoint lookup below, so a starting SelectCar
        // panel places its model at the Inspector's CarPoint.
        SetCurrentUI = Global.CurrentUI;

        // Only in the scene named UI is the preview spot searched by name; elsewhere CarPoint
        // keeps its Inspector value.
        if (Application.loadedLevelName == "UI")
        {
            CarPoint = GameObject.Find("CarPoint");
        }
        // Registers this object so GameOver, whichever instance it is called on, can switch the
        // panel of the registered one.
        Global.UI = gameObject;
    }

    // Update is called once per frame    
    void Update()
    {
        // Runs every frame, before input is handled.
        AndroidSDK.Instance.Update_BannerIsShow();
        // Escape steps back one menu level: UpgradeCar goes to SelectCar, and SelectCar goes to
        // SelectMap. On any other panel it does nothing.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Global.CurrentUI == "UpgradeCar")
            {                               //重新定义车辆升级界面退
                SetCurrentUI = "SelectCar";
            }
            else if (Global.CurrentUI == "SelectCar")
            {
                SetCurrentUI = "SelectMap";
            }
        }
        // A and D mirror the on-screen brake and gas buttons. A press starts the action and a
        // release goes through the same stop methods, so keyboard and touch share
        // ButtonAdvanceState and ButtonRetreatState.
        if (Input.GetKeyDown(KeyCode.A))
        {
            GameUI_ButtonRetreat();
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            GameUI_ButtonAdvance();
        }
        if (Input.GetKeyUp(KeyCode.A))
        {
            GameUI_ButtonRetreatStop();
        }
        if (Input.GetKeyUp(KeyCode.D))
        {
            GameUI_ButtonAdvanceStop();
        }
    }

    /// <summary>
    /// Shows one panel and hides the rest. The three overlay names behave differently. For BuyMap,
    /// BuyCar and LevelUp, each other key's pass turns on the parent panel (SelectMap, SelectCar,
    /// UpgradeCar) instead of hiding that key's panel. So no panel is hidden, and the overlay opens
    /// over its parent.
    /// </summary>
    private void ShowUI(string UIName)
    {
        // Unknown names leave every panel as it was.
        if (UITable.ContainsKey(UIName) == false)
        {
            return;
        }
        foreach (var item in UITable.Keys)
        {
            if (item == UIName)
            {
                // Setup runs before activation, so the labels are already filled when the panel
                // appears.
                InitUI(UIName);
                UITable[item].SetActive(true);
            }
            else if(UIName == "BuyMap")
            {
                Debug.Log("akls-1----------UIManager---2");
                UITable["SelectMap"].SetActive(true);
                
            }
            else if (UIName == "BuyCar")
            {
                Debug.Log("akls-1----------UIManager---1");
                UITable["SelectCar"].SetActive(true);
                
            }
            else if (UIName == "LevelUp")
            {
                Debug.Log("akls-1----------UIManager---3");
                UITable["UpgradeCar"].SetActive(true);
                
            }
            else
            {
                UITable[item].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Per-panel setup, run each time a panel is shown, even if it was already visible. Panels
    /// without a case need none. NameNum remembers the last main panel for CoinBack.
    /// </summary>
    private void InitUI(string UIName)
    {
        switch (UIName)
        {
            case "SelectMap":
                NameNum = 1;
                // Map panel: unlock looks, best distances, and the music and sound toggles read
                // from saved data.
                MapColourData();
                SetBest();
                SettingRead();
                break;
            case "SelectCar":
                NameNum = 2;
                // The preview model must be built before CarColourData runs and before the
                // UpgradeCar panel reads carData.
                InitUI_SelectCar();
                CarColourData();
                break;
            case "UpgradeCar":
                NameNum = 3;
                InitUI_UpgradeCar();
                break;
            case "GameUI":
                InitUI_GameUI();
                break;
            case "LevelUp":
                InitUI_LevelUp();
                break;
            case "SystemSettings":
                SettingRead();
                break;
            default:
                break;
        }
    }

    private void InitUI_GameUI()
    {
       
    }

    /// <summary>
    /// Re-enables every child of the LevelUp overlay, undoing anything a previous visit hid, such
    /// as Button_up_2.
    /// </summary>
    private void InitUI_LevelUp()
    {
        foreach (Transform item in UITable["LevelUp"].transform)
        {
            item.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Replaces the preview with the selected car's model, loaded from Resources as "v" plus the
    /// car id (car 2 loads v2). It then takes the model's CarData and fills the best-distance
    /// label.
    /// </summary>
    private void InitUI_SelectCar()
    { 
        if (selectCarG != null)
        {
            // Destroy takes effect at the end of the frame, so for that frame the old and new
            // models both exist.
            Destroy(selectCarG);
        }
        // Ids below 1 are raised to 1, so car 1 is the fallback model.
        if (Global.SelectCarID < 1)             // 判空
        {
            Global.SelectCarID = 1;
        }
        selectCarG = Instantiate(Resources.Load("v" + Global.SelectCarID)) as GameObject;
        selectCarG.transform.position = CarPoint.transform.position;

        carData = selectCarG.transform.GetComponent<CarData>();

        SetSeleCarBest();
    }

    /// <summary>
    /// Fills the upgrade panel for the selected car from its saved levels and carData. carData must
    /// already belong to that car, which InitUI_SelectCar or SelectCarData ensures. If the selected
    /// car isn't in carList, only the best-distance label changes.
    /// </summary>
    private void InitUI_UpgradeCar()
    {
        foreach (Car item in Global.myUserData.carList)                                      // 汽车等级信息
        {
            if (item.carID == Global.SelectCarID)
            {
                // costpart_1 needs at least four sprites, one per part.
                Button_image1.sprite = carData.costpart_1[0];
                Button_image2.sprite = carData.costpart_1[1];
                Button_image3.sprite = carData.costpart_1[2];
                Button_image4.sprite = carData.costpart_1[3];
                // Each call also overwrites MaxNum, so after these four calls it holds part 4's
                // cap.
                int max_1 = MAXLevel(1);
                int max_2 = MAXLevel(2);
                int max_3 = MAXLevel(3);
                int max_4 = MAXLevel(4);
                
                // Level L shows as maxed once L reaches the maximum. For example, with 3 costs
                // the maximum is 4, so level 3 still shows the price of its last step.
                if (item.Level_0 >= max_1)
                {
                    // At the cap, the level label shows max_1 rather than the stored value.
                    text_1.text = LocalizationManager.ChangeString("Level ", "等级") + max_1.ToString() + "/" + (carData.costpart1.Length + 1);
                    text.text = LocalizationManager.ChangeString("Max Level","最大等级");
                    text_14.text = LocalizationManager.ChangeString(carData.part1.ToString(),GetLevelUpPart(carData.part1));

                }
                else
                {
                    text_14.text = LocalizationManager.ChangeString(carData.part1.ToString(), GetLevelUpPart(carData.part1));
                    text_1.text = LocalizationManager.ChangeString("Level ", "等级") + item.Level_0.ToString() + "/" + (carData.costpart1.Length + 1);
                    // Cost arrays are indexed by level minus one. With costpart1 = {100, 200,
                    // 300}, level 2 shows 200, the price of reaching level 3. Stored levels must
                    // therefore be at least 1, as ClickCarBuy sets them.
                    text.text = carData.costpart1[item.Level_0 - 1].ToString();
                }

                if (item.Level_1 >= max_2)
                {
                    text_3.text = LocalizationManager.ChangeString("Level ", "等级") + max_2.ToString() + "/" + (carData.costpart2.Length + 1);
                    text_2.text = LocalizationManager.ChangeString("Max Level","最大等级");
                    text_15.text = LocalizationManager.ChangeString(carData.part2.ToString(), GetLevelUpPart(carData.part2));

                }
                else
                {
                    text_15.text = LocalizationManager.ChangeString(carData.part2.ToString(), GetLevelUpPart(carData.part2));
                    text_3.text = LocalizationManager.ChangeString("Level ", "等级") + item.Level_1.ToString() + "/" + (carData.costpart2.Length + 1);
                    text_2.text = carData.costpart2[item.Level_1 - 1].ToString();
                }

                if (item.Level_2 >= max_3)
                {
                    text_5.text = LocalizationManager.ChangeString("Level ", "等级") + max_3.ToString() + "/" + (carData.costpart3.Length + 1);
                    text_4.text = LocalizationManager.ChangeString("Max Level","最大等级");
                    text_16.text = LocalizationManager.ChangeString(carData.part3.ToString(), GetLevelUpPart(carData.part3));

                }
                else
                {
                    text_16.text = LocalizationManager.ChangeString(carData.part3.ToString(), GetLevelUpPart(carData.part3));
                    text_5.text = LocalizationManager.ChangeString("Level ", "等级") + item.Level_2.ToString() + "/" + (carData.costpart3.Length + 1);
                    text_4.text = carData.costpart3[item.Level_2 - 1].ToString();
                }

                if (item.Level_3 >= max_4)
                {
                    text_7.text = LocalizationManager.ChangeString("Level ", "等级") + max_4.ToString() + "/" + (carData.costpart4.Length + 1);
                    text_6.text = LocalizationManager.ChangeString("Max Level","最大等级");
                    text_17.text = LocalizationManager.ChangeString(carData.part4.ToString(), GetLevelUpPart(carData.part4));
                    // Enum names can't start with a digit, so the four-wheel-drive value is _4wd.
                    // When the label comes out as that raw name, the underscore is dropped for
                    // display.
                    if (text_17.text == "_4wd")
                    {
                        text_17.text = "4wd";
                    }

                }
                else
                {
                    text_17.text = LocalizationManager.ChangeString(carData.part4.ToString(), GetLevelUpPart(carData.part4));
                    text_7.text = LocalizationManager.ChangeString("Level ", "等级") + item.Level_3.ToString() + "/" + (carData.costpart4.Length + 1);
                    text_6.text = carData.costpart4[item.Level_3 - 1].ToString();
                    if (text_17.text == "_4wd")
                    {
                        text_17.text = "4wd";
                    }
                }
            }
        }
        // Runs even when no car in the list matched.
        SetSeleCarUpdataBest();
    }

    /// <summary>
    /// Handles a tap on part ImageID (1 to 4) of the upgrade panel. It stores the part in ImageNum
    /// for ClickDetermine and passes that part's saved level to UpdataCarImage, which picks the
    /// price dialog or the not-enough-coins dialog. Other ids only show or hide the free-coin
    /// button.
    /// </summary>
    public void CarUpgrade(int ImageID)
    {
        bool isShow = AndroidSDK.IfShowFreeButton.Equals("1");
        FreeGlobalButton_up.SetActive(isShow);
        ImageNum = ImageID;
        foreach (var item in Global.myUserData.carList)
        {
            if (Global.SelectCarID == item.carID)
            {
                switch (ImageID)
                {
                    case 1:
                        UpdataCarImage(item.Level_0, ImageID);
                        break;
                    case 2:
                        UpdataCarImage(item.Level_1, ImageID);
                        break;
                    case 3:
                        UpdataCarImage(item.Level_2, ImageID);
                        break;
                    case 4:
                        UpdataCarImage(item.Level_3, ImageID);
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Handles a tap on map MapID. Owned maps, and map 0, go on to car selection. Otherwise the
    /// BuyMap overlay opens with either the price or the shortfall. MapNum and Mapcoin_3 are kept
    /// for ClickMapBuy.
    /// </summary>
    public void SelectMap(int MapID)
    {
        Global.SelectMapID = MapID;

        MapNum = MapID;

        bool isMatch = false;
        // Maps 1 to 3 take their price from their button; other ids keep the previous Mapcoin_3.
        if (Global.SelectMapID == 1)
        {
            Mapcoin_3 = MapButton1.GetComponent<MapCoin>().MapCoin1;
        }
        if (Global.SelectMapID == 2)
        {
            Mapcoin_3 = MapButton2.GetComponent<MapCoin>().MapCoin1;
        }
        if (Global.SelectMapID == 3)
        {
            Mapcoin_3 = MapButton3.GetComponent<MapCoin>().MapCoin1;
        }


        foreach (var item in Global.myUserData.mapList)
        {
            // This test sits inside the loop, so map 0 skips buying only when mapList has at least
            // one entry.
            if (MapID == 0)
            {
                SetCurrentUI = "SelectCar";
                return;
            }
            if (MapID == item.mapID)
            {
                isMatch = true;
                break;
            }
        }
        // Owned map: move on to the car panel without charging anything.
        if (isMatch)
        {
            SetCurrentUI = "SelectCar";
            return;
        }
        // The map is affordable when the balance minus the price is zero or more. For example,
        // 100000 coins buy a 100000-coin map and leave 0.
        if (Global.myUserData.coin - Mapcoin_3 >= 0)
        {
            Debug.Log("打开地图购买");                                                                              //打开地图
            MayBuy.gameObject.SetActive(true);
            SetCurrentUI = "BuyMap";
            text_10.text = LocalizationManager.ChangeString("Unlock Cost: ", "解锁花费") + Mapcoin_3.ToString() + LocalizationManager.ChangeString("Coins", "金币");
            text_13.text = LocalizationManager.ChangeString("Confirm","确认");     // 获取金币购买地图
        }
        else
        {
            Debug.Log("关闭地图购买");
            // Same map-0 check as above. By here the first loop has already returned for map 0
            // whenever mapList had entries.
            foreach (Map item in Global.myUserData.mapList)
            {
                if(MapID == 0)
                {
                    SetCurrentUI = "SelectCar";
                    return;
                }
            }
            SetCurrentUI = "BuyMap";
            bool isShow2 = AndroidSDK.IfShowFreeButton.Equals("1");
            // With the free-coin offer enabled, its button replaces the confirm button.
            MayBuy.gameObject.SetActive(!isShow2 );
            FreeGlobalButton_Map.SetActive(isShow2);
            text_13.text = LocalizationManager.ChangeString("Buy Gold Coin","知道了");
            // Marks this overlay as unaffordable, so ClickMapBuy will only close it.
            BuyMapCoin_1 = 1;
            if (MapID == 1)
            {
                // The shortfall is figured against a fixed amount per map, not against Mapcoin_3.
                // With 30000 coins, map 1 shows "Less Than 70000 Gold Coins".
                text_10.text = LocalizationManager.ChangeString("Less Than ","缺少 ") + (100000 - Global.myUserData.coin) + LocalizationManager.ChangeString(" Gold Coins", "金币");
            }
            if (MapID == 2)
            {
                text_10.text = LocalizationManager.ChangeString("Less Than ", "缺少 ") + (200000 - Global.myUserData.coin) + LocalizationManager.ChangeString(" Gold Coins", " 金币");
            }
            if (MapID == 3)
            {
                text_10.text = LocalizationManager.ChangeString("Less Than ", "缺少 ") + (350000 - Global.myUserData.coin) + LocalizationManager.ChangeString(" Gold Coins", " 金币");
            }
        }
    }

    /// <summary>
    /// Toggle handler for the car list. A toggle's name is its car id, parsed with int.Parse, so a
    /// non-numeric name throws. Switching a toggle off also fires the event, and that call is
    /// ignored.
    /// </summary>
    public void SelectCar(Toggle t)
    {
        if (!t.isOn)
        {
            return;
        }
        int carid = int.Parse(t.name);
        Global.SelectCarID = carid;

        CarNum = carid;

        // The preview switches even for a car that isn't owned yet.
        SelectCarData();
        

        // Cars 2 to 6 take their price from CarButton1 to CarButton5. Car 1 has no price and keeps
        // the previous CarCoin_3.
        if (carid == 2)
        {
            CarCoin_3 = CarButton1.GetComponent<MapCoin>().CarCoin1;
        }
        if (carid == 3)
        {
            CarCoin_3 = CarButton2.GetComponent<MapCoin>().CarCoin1;
        }
        if (carid == 4)
        {
            CarCoin_3 = CarButton3.GetComponent<MapCoin>().CarCoin1;
        }
        if (carid == 5)
        {
            CarCoin_3 = CarButton4.GetComponent<MapCoin>().CarCoin1;
        }
        if (carid == 6)
        {
            CarCoin_3 = CarButton5.GetComponent<MapCoin>().CarCoin1;
        }


    }

    /// <summary>
    /// Same preview swap as InitUI_SelectCar, but it doesn't raise ids below 1 and doesn't touch
    /// the best-distance label.
    /// </summary>
    public void SelectCarData()
    {
        if (selectCarG != null)
        {
            Destroy(selectCarG);
        }
        selectCarG = Instantiate(Resources.Load("v" + Global.SelectCarID)) as GameObject;
        selectCarG.transform.position = CarPoint.transform.position;
        carData = selectCarG.transform.GetComponent<CarData>();
    }

    /// <summary>
    /// Forward button of the car panel. CarNum 0 (no toggle picked yet) and owned cars go to
    /// UpgradeCar, and car 1 first rebuilds the preview. An unowned car opens the BuyCar overlay,
    /// showing the price if affordable and the shortfall otherwise.
    /// </summary>
    public void SelectCar_RightButton()
    {
        if (CarNum == 0)
        {
            SetCurrentUI = "UpgradeCar";
            return;
        }
        bool isMatch = false;
        foreach (var item in Global.myUserData.carList)
        {
            // This test sits inside the loop, so car 1 is handled here only when carList has
            // entries. With an empty list, car 1 reaches none of the branches below.
            if (CarNum == 1)
            {
                SelectCarData();
                SetCurrentUI = "UpgradeCar";
                return;
            }
            if (CarNum == item.carID)
            {
                isMatch = true;
                break;
            }
        }
        if (isMatch)
        {
            SetCurrentUI = "UpgradeCar";
            return;
        }
        // isMatch is already false here; the other two tests exclude the cases handled above.
        if (isMatch == false && CarNum != 1 && CarNum != 0)
        {
            //设置解锁购买按钮开关
            if (Global.myUserData.coin - CarCoin_3 >= 0)                                                          // 打开购买汽车
            {
                Debug.Log("汽车购买打开");
                CarBuy.gameObject.SetActive(true);
                SetCurrentUI = "BuyCar";
                text_11.text = LocalizationManager.ChangeString("Unlock Cost: ", "解锁花费") + CarCoin_3.ToString() + LocalizationManager.ChangeString("Coins", "金币");
                text_12.text = LocalizationManager.ChangeString("Confirm","确认");     // 获取金币购买汽车

            }
            else                                                                                                // 关闭购买汽车
            {
                Debug.Log("汽车购买关闭");
                bool isShow1 = AndroidSDK.IfShowFreeButton.Equals("1");
                CarBuy.gameObject.SetActive(!isShow1);
                FreeGlobalButton_Car.SetActive(isShow1);

                // Each pass writes the same texts, so the result equals a single pass. With an
                // empty carList, nothing is written and the panel isn't switched.
                foreach (var item in Global.myUserData.carList)
                {
                    if (CarNum == 1)
                    {
                        SelectCarData();
                        SetCurrentUI = "UpgradeCar";
                        return;
                    }
                    SetCurrentUI = "BuyCar";
                    text_12.text = LocalizationManager.ChangeString("Buy Gold Coin","知道了");
                    BuyCarCoin = 1;
                    if (CarNum == 2)
                    {
                        // Shortfall against a fixed amount per car: with 40000 coins, car 2 shows
                        // 60000.
                        text_11.text = LocalizationManager.ChangeString("Less Than ", "缺少 ") + (100000 - Global.myUserData.coin) + LocalizationManager.ChangeString(" Gold Coins","金币");
                    }
                    if (CarNum == 3)
                    {
                        text_11.text = LocalizationManager.ChangeString("Less Than ","缺少 ") + (250000 - Global.myUserData.coin) + LocalizationManager.ChangeString(" Gold Coins","金币");
                    }
                    if (CarNum == 4)
                    {
                        text_11.text = LocalizationManager.ChangeString("Less Than ", "缺少 ")  + (500000 - Global.myUserData.coin) + LocalizationManager.ChangeString(" Gold Coins","金币");
                    }
                    if (CarNum == 5)
                    {
                        text_11.text = LocalizationManager.ChangeString("Less Than ", "缺少 ")  + (750000 - Global.myUserData.coin) + LocalizationManager.ChangeString(" Gold Coins","金币");
                    }
                    if (CarNum == 6)
                    {
                        text_11.text = LocalizationManager.ChangeString("Less Than ", "缺少 ") + (1000000 - Global.myUserData.coin) + LocalizationManager.ChangeString(" Gold Coins","金币");
                    }
                }
            }
        }
    }
    /// <summary>
    /// Shows an interstitial ad and hands its result to AddFreeGlobal.
    /// </summary>
    public void Click_AddFreeGlobal()
    {
        AndroidSDK.Instance.CAll_ShowInterstitialAd(AddFreeGlobal);
    }
    /// <summary>
    /// Ad callback. On success it adds AndroidSDK.FreeGlobal coins, saves, and leaves the overlay
    /// for its parent panel: LevelUp goes to UpgradeCar, BuyCar to SelectCar, and BuyMap or
    /// anything else to SelectMap. Affordability is checked again only when the player taps the
    /// item again. On failure it only logs the current panel.
    /// </summary>
    private void AddFreeGlobal(bool add)
    {
        if (add == true)
        {
            Global.myUserData.coin += AndroidSDK.FreeGlobal;
            Global.SaveUserData();
            switch (Global.CurrentUI)
            {
                case "LevelUp":
                    Debug.Log("akls-1----------LevelUp---1");
                    OnClick();              // 升级界面返回
                    break;
                case "BuyCar":
                    Debug.Log("akls-1----------AddFreeGlobal---1");
                    ClickCarBack();
                    break;
                case "BuyMap":
                    Debug.Log("akls-1----------BuyMap---1");
                    ClickMapBack();
                    break;
                default:
                    SetCurrentUI = "SelectMap";
                    break;
            }
        }
        else
        {
            Debug.Log(Global.CurrentUI);
        }
    }
    public void SelectCar_LeftButton()
    {
        SetCurrentUI = "SelectMap";
    }

    /// <summary>
    /// Starts a run. It records GameUI as the panel to open after loading, resets the run counters
    /// with fuel at 1, and loads LoadScene. Global.CurrentUI is set directly, so no panel is shown
    /// in this scene before it unloads.
    /// </summary>
    public void UpgradeCar_RightButton()
    {
        Global.CurrentUI = "GameUI";
        AndroidSDK.Instance.Is_One = true;
        Global.CarStatus = CarStatusEnum.None;
        Global.Score = 0;
        Global.Meters = 0;   // 距离
        Global.Oil = 1;      // 燃油
        AngelTime.TimeAll = 0;   // 时间
        Global.Score = 0;
        Drive.MoneyAll = 0;
        Drive.TimeV1D = 0;
        Drive.CarDeath = false;

        Application.LoadLevel("LoadScene");
    }
    public void UpgradeCar_LeftButton()
    {
        SetCurrentUI = "SelectCar";
    }

    /// <summary>
    /// Press handlers; the state flags remember which control is held.
    /// </summary>
    public void GameUI_ButtonAdvance()
    {
        ButtonAdvanceState = 1;
        Global.CarStatus = CarStatusEnum.Speedup;
    }
    public void GameUI_ButtonRetreat()
    {        
        ButtonRetreatState = 1;
        Global.CarStatus = CarStatusEnum.Brake;
    }

    /// <summary>
    /// Release of gas. If brake is still held, the status goes back to Brake instead of None.
    /// </summary>
    public void GameUI_ButtonAdvanceStop()
    {
        Debug.Log("akls-1----------GameUI_ButtonAdvanceStop---1");
        ButtonAdvanceState = 0;
        
        if (ButtonRetreatState == 0)
        {
            Global.CarStatus = CarStatusEnum.None;
        }
        else
        {
            GameUI_ButtonRetreat();
        }
    }

    /// <summary>
    /// Release of brake, the mirror of the above. Example: hold D (Speedup), press A (Brake), then
    /// release A. ButtonAdvanceState is still 1, so Speedup is restored.
    /// </summary>
    public void GameUI_ButtonRetreatStop()
    {
        Debug.Log("akls-1----------GameUI_ButtonRetreatStop---1");
        ButtonRetreatState = 0;
        
        if (ButtonAdvanceState == 0)
        {
            Global.CarStatus = CarStatusEnum.None;
        }
        else
        {
            GameUI_ButtonAdvance();
        }
    }
    /// <summary>
    /// Calls the Android activity's showBanner through JNI, so this only works on an Android
    /// player. timeScale returns to 1 after GameOver froze it, and SelectMap is the panel the next
    /// UIManager opens after LoadScene.
    /// </summary>
    public void GameOver_ContinueButton()
    {
        AndroidJavaClass cls_UnityPlayer1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_Activity1 = cls_UnityPlayer1.GetStatic<AndroidJavaObject>("currentActivity");
        // 显示横幅广告
        obj_Activity1.Call("showBanner");
        Debug.Log("akls-1----------GameOver_ContinueButton---1");
        Global.CarStatus = CarStatusEnum.None;
        Global.CurrentUI = "SelectMap";
        Time.timeScale = 1f;
        Application.LoadLevel("LoadScene");      
    }
    /// <summary>
    /// Renders the camera once into an offscreen texture of rect's size and copies its pixels into
    /// a new RGB24 texture. It writes that texture as PNG to Screenshot.png under
    /// Application.dataPath, overwriting any earlier file, and returns the texture.
    /// </summary>
    Texture2D CaptureCamera(Camera camera, Rect rect)
    {
        // 创建一个RenderTexture对象  
        RenderTexture rt = new RenderTexture((int)rect.width, (int)rect.height, 0);
        // 临时设置相关相机的targetTexture为rt, 并手动渲染相关相机  
        camera.targetTexture = rt;
        camera.Render();
        // 激活这个rt, 并从中中读取像素。  
        RenderTexture.active = rt;
        Texture2D screenShot = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);// 注：这个时候，它是从RenderTexture.active中读取像素  
        // ReadPixels reads from RenderTexture.active, which is why rt is made active first.
        screenShot.ReadPixels(rect, 0, 0);
        screenShot.Apply();

        // 重置相关参数，以使用camera继续在屏幕上显示  
        camera.targetTexture = null;
        // Restores on-screen rendering before rt is destroyed.
        RenderTexture.active = null;
        GameObject.Destroy(rt);
        // 最后将这些纹理数据，成一个png图片文件  
        byte[] bytes = screenShot.EncodeToPNG();
        string filename = Application.dataPath + "/Screenshot.png";
        System.IO.File.WriteAllBytes(filename, bytes);
        Debug.Log(string.Format("截屏了一张照片: {0}", filename));
        return screenShot;
    } 

    /// <summary>
    /// Confirm button of the LevelUp overlay. It first returns to UpgradeCar, which rebuilds the
    /// labels from saved levels. Then, if coinNum is affordable, it raises part ImageNum one level,
    /// rewrites that part's labels, charges coinNum and saves. Example: part 1 at level 2 with
    /// costpart1 = {100, 200, 300} leaves LevelNum 2 and coinNum 200; confirming stores level 3,
    /// shows 300 and takes 200 coins. Confirming again reaches 4, equal to MAXLevel(1), so Max
    /// Level shows.
    /// </summary>
    public void ClickDetermine()
    {
        SetCurrentUI = "UpgradeCar";
        if (BuyCoin == 1)
        {

        }
        // If unaffordable, the panel switch above still happens but nothing is charged.
        if (Global.myUserData.coin - coinNum < 0)
        {
            return;
        }
        foreach (var item in Global.myUserData.carList)
        {
            if (Global.SelectCarID == item.carID)
            {
                if (ImageNum == 1)
                {

                    // LevelNum came from UpdataCarImage for this same part. It is raised before it
                    // is stored and before the next price is looked up at LevelNum - 1.
                    LevelNum++;
                    item.Level_0 = LevelNum;
                    text_1.text = LocalizationManager.ChangeString("Level ", "等级") + LevelNum.ToString() + "/" + (carData.costpart1.Length + 1);
                    MaxNum = MAXLevel(1);
                    if (LevelNum >= MaxNum)
                    {
                        text_14.text = LocalizationManager.ChangeString(carData.part1.ToString(),GetLevelUpPart(carData.part1));
                        text.text = LocalizationManager.ChangeString("Max Level","最大等级");
                    }
                    else
                    {
                        text_14.text = LocalizationManager.ChangeString(carData.part1.ToString(), GetLevelUpPart(carData.part1));
                        text.text = carData.costpart1[LevelNum - 1].ToString();
                    }
                    Global.myUserData.coin -= coinNum;
                    Updamusic();	// 升级音效
                    Global.SaveUserData();
                }
                else if (ImageNum == 2)
                {
                    LevelNum++;
                    item.Level_1 = LevelNum;
                    text_3.text = LocalizationManager.ChangeString("Level ", "等级") + LevelNum.ToString() + "/" + (carData.costpart2.Length + 1);
                    MaxNum = MAXLevel(2);
                    if (LevelNum >= MaxNum)
                    {
                        text_15.text = LocalizationManager.ChangeString(carData.part2.ToString(), GetLevelUpPart(carData.part2));
                        text_2.text = LocalizationManager.ChangeString("Max Level","最大等级");
                    }
                    else
                    {
                        text_15.text = LocalizationManager.ChangeString(carData.part2.ToString(), GetLevelUpPart(carData.part2));
                        text_2.text = carData.costpart2[LevelNum - 1].ToString();
                    }
                    Global.myUserData.coin -= coinNum;
                    Global.SaveUserData();
                    Updamusic();	// 升级音效
                }
                else if (ImageNum == 3)
                {
                    LevelNum++;
                    item.Level_2 = LevelNum;
                    text_5.text = LocalizationManager.ChangeString("Level ", "等级") + LevelNum.ToString() + "/" + (carData.costpart3.Length + 1);
                    MaxNum = MAXLevel(3);
                    if (LevelNum >= MaxNum)
                    {
                        text_16.text = LocalizationManager.ChangeString(carData.part3.ToString(), GetLevelUpPart(carData.part3));
                        text_4.text = LocalizationManager.ChangeString("Max Level","最大等级");
                    }
                    else
                    {
                        text_16.text = LocalizationManager.ChangeString(carData.part3.ToString(), GetLevelUpPart(carData.part3));
                        text_4.text = carData.costpart3[LevelNum - 1].ToString();
                    }
                    Global.myUserData.coin -= coinNum;
                    Global.SaveUserData();
                    Updamusic();	// 升级音效
                }
                else if (ImageNum == 4)
                {
                    LevelNum++;
                    item.Level_3 = LevelNum;
                    text_7.text = LocalizationManager.ChangeString("Level ", "等级") + LevelNum.ToString() + "/" + (carData.costpart4.Length + 1);
                    MaxNum = MAXLevel(4);
                    if (LevelNum >= MaxNum)
                    {
                        text_17.text = LocalizationManager.ChangeString(carData.part4.ToString(), GetLevelUpPart(carData.part4));
  
                        text_6.text = LocalizationManager.ChangeString("Max Level","最大等级");
                        
                        if (text_17.text == "_4wd")
                        {
                            text_17.text = "4wd";
                        }

                    }
                    else
                    {
                        text_17.text = LocalizationManager.ChangeString(carData.part4.ToString(), GetLevelUpPart(carData.part4));
                        text_6.text = carData.costpart4[LevelNum - 1].ToString();
                         if (text_17.text == "_4wd")
                        {
                            text_17.text = "4wd";
                        }
                    }
                    Global.myUserData.coin -= coinNum;
                    Global.SaveUserData();
                    Updamusic();	// 升级音效
                }
            }
        }
    }

	// 检测升级更新的部件
	public string GetLevelUpPart(LevelupPart levelupPart)
	{
		// Returns the Chinese part name used as the second argument of ChangeString. NULL and
		// unlisted values give an empty string.
		string str = string.Empty;
		switch (levelupPart)
		{
			case LevelupPart.NULL:
				break;
			case LevelupPart.Engine:
				str = "引擎";
				break;
			case LevelupPart.Suspension:
				str = "悬挂装置";
				break;
			case LevelupPart.Tire:
				str = "轮胎";
				break;
			case LevelupPart._4wd:
				str = "四轮驱动";
				break;
			case LevelupPart.flip:
				str = "空翻";
				break;
			case LevelupPart.MassReduction:
				str = "车辆重量";
				break;
			case LevelupPart.Fuel:
				str = "燃料";
				break;
			default:
				break;
		}
		return str;
	}

	public void OnClick()
    {
        
        SetCurrentUI = "UpgradeCar";                                            // 升级界面返回
    }
    /// <summary>
    /// Opens the LevelUp overlay for one part at level Level. MAXLevel is called first for its side
    /// effect of setting MaxNum, which the cap test reads. Coinselect then sets coinNum, the price
    /// ClickDetermine will charge. A part already at its cap only gets the Max Level message in
    /// text_8, without any panel switch.
    /// </summary>
    public void UpdataCarImage(int Level, int ImageID)
    {
        int max = MAXLevel(ImageID);
        LevelNum  = Level;
        // Negative levels stop here without opening anything.
        if(Level < 0)
        {
            Level = 0;
            return;
        }
        if (LevelNum >= MaxNum)
        {
            text_8.text = LocalizationManager.ChangeString("Max Level","最大等级");
            return;
        }
        // Example: level 2 of part 3 reads costpart3[1].
        int Cost = Coinselect(Level, ImageID);

        if (Global.myUserData.coin - Cost >= 0)                 // 减
        {
            Debug.Log("等级升级关闭");
            // Affordable: the confirm button is shown and the price is written into text_8.
            LeveBuy.gameObject.SetActive(true);
            SetCurrentUI = "LevelUp";                          // 显示升级界面
            if (LevelNum >= MaxNum)
            {
                text_8.text = LocalizationManager.ChangeString("Max Level","最大等级");
                text_9.text = LocalizationManager.ChangeString("Confirm","确认");  // 获取金币购买升级或者升级
                Button_up_2.SetActive(false);
            }
            else
            {
                BuyCoin = 0;
                text_8.text = LocalizationManager.ChangeString("Upgrade Cost: ","升级花费 ") + coinNum.ToString() + LocalizationManager.ChangeString(" Coins"," 金币");
                text_9.text = LocalizationManager.ChangeString("Confirm","确认");  // 获取金币购买升级或者升级
            }
            
        }
        else
        {
            Debug.Log("等级升级打开");
            // Unaffordable: the confirm button is hidden, and the free-coin button set in
            // CarUpgrade may appear instead.
            LeveBuy.gameObject.SetActive(false);
            SetCurrentUI = "LevelUp";                          // 显示升级界面
            text_8.text = LocalizationManager.ChangeString("You need buy more Coins","你需要更多的金币");
            text_9.text = LocalizationManager.ChangeString("Buy Gold Coin","知道了");  // 获取金币购买升级或者升级
        }
    }

    /// <summary>
    /// Returns the price of raising part ImageID from Level, taken from carData at index Level - 1
    /// and also stored in coinNum. Level must be between 1 and the cost array's length. Ids outside
    /// 1 to 4 give 0.
    /// </summary>
    public int Coinselect(int Level,int ImageID)
    {
        int s = 0;
        if (ImageID == 1)
        {
            s = carData.costpart1[Level - 1];
        }
        else if (ImageID == 2)
        {
            s = carData.costpart2[Level - 1];
        }
        else if (ImageID == 3)
        {
            s = carData.costpart3[Level - 1];
        }
        else if (ImageID == 4)
        {
            s = carData.costpart4[Level - 1];
        }
        coinNum = s;
        return s;
    }

    /// <summary>
    /// Level cap of a part: one more than its number of costs, since each cost buys one level
    /// starting from level 1. For ids 1 to 4 the cap is also stored in MaxNum; other ids return 1
    /// and leave MaxNum unchanged.
    /// </summary>
    public int MAXLevel(int ImageID)
    {
        int s = 1;
        if (ImageID == 1)
        {
            s += carData.costpart1.Length;
            MaxNum = s;
            return s;
        }
        else if (ImageID == 2)
        {
            s += carData.costpart2.Length;
            MaxNum = s;
            return s;
        }
        else if (ImageID == 3)
        {
            s += carData.costpart3.Length;
            MaxNum = s;
            return s;
        }
        else if (ImageID == 4)
        {
            s += carData.costpart4.Length;
            MaxNum = s;
            return s;
        }

        return s;
    }

    /// <summary>
    /// Calls the activity's showChap through JNI, then shows the settings panel, whose setup
    /// restores the saved toggles.
    /// </summary>
    public void SystemSettings()
    {
        Debug.Log("akls-1----------------SystemSettings" );
        AndroidJavaClass cls_UnityPlayer2 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_Activity2 = cls_UnityPlayer2.GetStatic<AndroidJavaObject>("currentActivity");
        // 显示插屏广告
        obj_Activity2.Call("showChap");
        SetCurrentUI = "SystemSettings";
    }

    /// <summary>
    /// The toggle is inverted: off stores MusicPlay = 1 and on stores 0. SettingRead uses the same
    /// inversion when restoring the toggle.
    /// </summary>
    public void MusicSettings() 
    {
        if (Music.GetComponent<Toggle>().isOn == false)                          
        {
            Global.myUserData.MusicPlay = 1;
        }
        else
        {
            Global.myUserData.MusicPlay = 0;
        }
        Global.SaveUserData();

    }

    public void BackSettings()
    {
        Application.Quit();
    }

    /// <summary>
    /// Plays the AudioSource on the main camera's child named coinSound, but only when SoundPlay is
    /// 1; UpdaMusic 0 stops it instead. The main camera must have that child, since Transform.Find
    /// returns null otherwise.
    /// </summary>
    public void Updamusic()
    {
        if (Global.myUserData.SoundPlay == 1)                                           // 升级音效  1
        {
            if (Global.myUserData.UpdaMusic == 1)
            {
                Camera.main.transform.Find("coinSound").GetComponent<AudioSource>().Play();
            }
            else
            {
                Camera.main.transform.Find("coinSound").GetComponent<AudioSource>().Stop();
            }
        }
    }

    /// <summary>
    /// Same inverted convention as MusicSettings. Both branches set SoundPlay and UpdaMusic
    /// together, so the upgrade sound follows the main sound switch.
    /// </summary>
    public void SoundSettings() 
    {
        if (Sound.GetComponent<Toggle>().isOn == false)                          //主音效1
        {
            Global.myUserData.SoundPlay = 1;
            Global.myUserData.UpdaMusic = 1;
        }
        else
        {
            Global.myUserData.SoundPlay = 0;
            Global.myUserData.UpdaMusic = 0;
        }

        Global.SaveUserData();

    }

    /// <summary>
    /// Restores both toggles from saved data, where 1 means the toggle is off. It then sets
    /// MusicPlay_1 to 1 and saves. It runs on every visit to SelectMap and SystemSettings.
    /// </summary>
    public void SettingRead()                                                          
    {
        if (Global.myUserData.MusicPlay == 1)                                            // 设置界面开关
        {
            Music.GetComponent<Toggle>().isOn = false;
        }
        else
        {
            Music.GetComponent<Toggle>().isOn = true;
        }
        if (Global.myUserData.SoundPlay == 1)                                              // 设置界面开关
        {
            Sound.GetComponent<Toggle>().isOn = false;
        }
        else
        {
            Sound.GetComponent<Toggle>().isOn = true;
        }
        Global.myUserData.MusicPlay_1 = 1;                                              // 主界面音乐
        Global.SaveUserData();

    }

    public void BackButton()
    {
        SetCurrentUI = "SelectMap";

    }

    /// <summary>
    /// Confirm button of BuyMap. If the overlay opened unaffordable (BuyMapCoin_1 is 1) and the
    /// balance still falls short, it only closes. Otherwise it charges Mapcoin_3, adds map MapNum
    /// with best distance 0 and AimNum 400, saves, unlocks the button and returns to the map panel.
    /// </summary>
    public void ClickMapBuy()
    {
        if (Global.myUserData.coin - Mapcoin_3 < 0 && BuyMapCoin_1 == 1)                                              //【地图解锁】购买关闭
        {
            ClickMapBack();
            return;
        }

        Global.myUserData.coin -=  Mapcoin_3;  

        // From now on SelectMap finds this id in mapList and treats the map as owned.
        Map map = new Map();
        map.mapID = MapNum;
        map.bestDistance = 0;
        map.AimNum = 400;
        Global.myUserData.mapList.Add(map);
        Global.SaveUserData();
        MapColourChange (); // 地图显示解锁

        SetCurrentUI = "SelectMap";
    }

    public void ClickMapBack()
    {
        Debug.Log("akls-1----------------ClickMapBack");
        SetCurrentUI = "SelectMap";
    }

    /// <summary>
    /// Confirm button of BuyCar, mirroring ClickMapBuy. The new car starts with all four parts at
    /// level 1, which keeps the Level - 1 cost lookups at index 0 or above.
    /// </summary>
    public void ClickCarBuy() 
    {
        if (Global.myUserData.coin - CarCoin_3 < 0 && BuyCarCoin == 1)                                                //【汽车解锁】购买关闭
        {
            ClickCarBack();
            return;
        }

        Global.myUserData.coin -= CarCoin_3;

        Car car = new Car();
        {
            car.carID = CarNum;
            car.Level_0 = 1;
            car.Level_1 = 1;
            car.Level_2 = 1;
            car.Level_3 = 1;
        }
        Global.myUserData.carList.Add(car);
        Global.SaveUserData();
        CarColourChange();  // 汽车解锁显示

        SetCurrentUI = "SelectCar";
    }

    public void ClickCarBack()
    {
        SetCurrentUI = "SelectCar";
    }

    /// <summary>
    /// Writes the best-distance label of each owned map; labels of maps not in mapList keep their
    /// previous text. bestDistance is formatted with "0", so it shows as whole metres.
    /// </summary>
    public void SetBest()
    {
        foreach (var item in Global.myUserData.mapList)
        {
            if (item.mapID == 0)
            {
                Best_0.text = LocalizationManager.ChangeString("Best:","最远距离:") + item.bestDistance.ToString("0") +  LocalizationManager.ChangeString("m","米");
                
            }
            else if (item.mapID == 1)
            {
                Best_1.text = LocalizationManager.ChangeString("Best:","最远距离:") + item.bestDistance.ToString("0") + LocalizationManager.ChangeString("m", "米");
            }
            else if (item.mapID == 2)
            {
                Best_2.text = LocalizationManager.ChangeString("Best:","最远距离:") + item.bestDistance.ToString("0") +  LocalizationManager.ChangeString("m", "米");
            }
            else if (item.mapID == 3)
            {
                Best_3.text = LocalizationManager.ChangeString("Best:","最远距离:") + item.bestDistance.ToString("0") + LocalizationManager.ChangeString("m", "米");
            }
        }
    }

    /// <summary>
    /// Every case writes the same label; only the selected map's entry is shown.
    /// </summary>
    public void SetSeleCarBest()
    {
        foreach (var item in Global.myUserData.mapList)
        {
            if (item.mapID != Global.SelectMapID) continue;
            if (item.mapID == 0)
            {
                BestSeleCar.text = LocalizationManager.ChangeString("Best:","最远距离:") + item.bestDistance.ToString("0") + LocalizationManager.ChangeString("m", "米");
            }
            else if (item.mapID == 1)
            {
                BestSeleCar.text = LocalizationManager.ChangeString("Best:", "最远距离:") + item.bestDistance.ToString("0") + LocalizationManager.ChangeString("m", "米");
            }
            else if (item.mapID == 2)
            {
                BestSeleCar.text = LocalizationManager.ChangeString("Best:", "最远距离:") + item.bestDistance.ToString("0") + LocalizationManager.ChangeString("m", "米");
            }
            else if (item.mapID == 3)
            {
                BestSeleCar.text = LocalizationManager.ChangeString("Best:", "最远距离:") + item.bestDistance.ToString("0") + LocalizationManager.ChangeString("m", "米");
            }
        }
    }

    /// <summary>
    /// Same as SetSeleCarBest but for the upgrade panel's label. If the selected map isn't in
    /// mapList, the label keeps its old text.
    /// </summary>
    public void SetSeleCarUpdataBest()
    {
        foreach (var item in Global.myUserData.mapList)
        {
            if (item.mapID != Global.SelectMapID) continue;
            if (item.mapID == 0)
            {
                BestCarUpdata.text = LocalizationManager.ChangeString("Best:", "最远距离:") + item.bestDistance.ToString("0")  + LocalizationManager.ChangeString("m", "米");
            }
            else if (item.mapID == 1)
            {
                BestCarUpdata.text = LocalizationManager.ChangeString("Best:", "最远距离:") + item.bestDistance.ToString("0") + LocalizationManager.ChangeString("m", "米");
            }
            else if (item.mapID == 2)
            {
                BestCarUpdata.text = LocalizationManager.ChangeString("Best:", "最远距离:") + item.bestDistance.ToString("0") + LocalizationManager.ChangeString("m", "米");
            }
            else if (item.mapID == 3)
            {
                BestCarUpdata.text = LocalizationManager.ChangeString("Best:", "最远距离:") + item.bestDistance.ToString("0") + LocalizationManager.ChangeString("m", "米");
            }
        }
    }

    /// <summary>
    /// Marks the just-bought car CarNum as unlocked: its button's alpha becomes 0.7 and its lock
    /// label is cleared. Car 1 has no button here.
    /// </summary>
    public void CarColourChange()
    {
        if (CarNum == 2)
        {
            Color m = CarButton1.GetComponent<Image>().color;
            CarButton1.GetComponent<Image>().color = new Color(m.r,m.g,m.b,0.7f);
            text_24.text = string.Empty;
        }
        if (CarNum == 3)
        {
            Color m = CarButton2.GetComponent<Image>().color;
            CarButton2.GetComponent<Image>().color = new Color(m.r, m.g, m.b, 0.7f);
            text_25.text = string.Empty;
        }
        if (CarNum == 4)
        {
            Color m = CarButton3.GetComponent<Image>().color;
            CarButton3.GetComponent<Image>().color = new Color(m.r, m.g, m.b, 0.7f);
            text_26.text = string.Empty;
        }
        if (CarNum == 5)
        {
            Color m = CarButton4.GetComponent<Image>().color;
            CarButton4.GetComponent<Image>().color = new Color(m.r, m.g, m.b, 0.7f);
            text_27.text = string.Empty;
        }
        if (CarNum == 6)
        {
            Color m = CarButton5.GetComponent<Image>().color;
            CarButton5.GetComponent<Image>().color = new Color(m.r, m.g, m.b, 0.7f);
            text_28.text = string.Empty;
        }
    }

    /// <summary>
    /// Marks map MapNum as unlocked: the button gets full alpha, the lock label is cleared and the
    /// map's name is shown.
    /// </summary>
    public void MapColourChange()
    {
        if (MapNum == 1)
        {
            Color m = MapButton1.GetComponent<Image>().color;
            MapButton1.GetComponent<Image>().color = new Color(m.r, m.g, m.b, 1);
            text_18.text = string.Empty;
            text_21.text = LocalizationManager.ChangeString("Cliff","悬崖");
        }
        if (MapNum == 2)
        {
            Color m = MapButton2.GetComponent<Image>().color;
            MapButton2.GetComponent<Image>().color = new Color(m.r, m.g, m.b, 1);
            text_19.text = string.Empty;
            text_22.text = LocalizationManager.ChangeString("Fastlink","公路");
        }
        if (MapNum == 3)
        {
            Color m = MapButton3.GetComponent<Image>().color;
            MapButton3.GetComponent<Image>().color = new Color(m.r, m.g, m.b, 1);
            text_20.text = string.Empty;
            text_23.text = LocalizationManager.ChangeString("Snowfield","雪地");
        }
    }

    // 地图解锁数据库
    public void MapColourData()
    {
        // Applies the unlock look to every owned map. Map 0 only gets its name, and its button
        // isn't touched.
        foreach (var item in Global.myUserData.mapList)
        {
            if (item.mapID == 0)
            {
            text_29.text = LocalizationManager.ChangeString("Country", "田园");
            }
            if (item.mapID == 1)
            {
                Color m_1 = MapButton1.GetComponent<Image>().color;
                MapButton1.GetComponent<Image>().color = new Color(m_1.r, m_1.g, m_1.b, 1);

            }
            if (item.mapID == 1)
            {
                Color m = MapButton1.GetComponent<Image>().color;
                MapButton1.GetComponent<Image>().color = new Color(m.r, m.g, m.b, 1);
                text_18.text = string.Empty;
                text_21.text = LocalizationManager.ChangeString("Cliff", "悬崖");

            }
            else if (item.mapID == 2)
            {
                Color m = MapButton2.GetComponent<Image>().color;
                MapButton2.GetComponent<Image>().color = new Color(m.r, m.g, m.b, 1);
                text_19.text = string.Empty;
                text_22.text = LocalizationManager.ChangeString("Fastlink", "公路");
            }
            else if (item.mapID == 3)
            {
                Color m = MapButton3.GetComponent<Image>().color;
                MapButton3.GetComponent<Image>().color = new Color(m.r, m.g, m.b, 1);
                text_20.text = string.Empty;
                text_23.text = LocalizationManager.ChangeString("Snowfield", "雪地");
            }
        }
    }

    // 汽车解锁数据库
    public void CarColourData()
    {
        // Applies CarColourChange's unlocked look to every owned car; ids outside 2 to 6 change
        // nothing.
        foreach (var item in Global.myUserData.carList)
        {
            if (item.carID == 2)
            {
                Color m = CarButton1.GetComponent<Image>().color;
                CarButton1.GetComponent<Image>().color = new Color(m.r, m.g, m.b, 0.7f);
                text_24.text = string.Empty;
            }
            else if (item.carID == 3)
            {
                Color m = CarButton2.GetComponent<Image>().color;
                CarButton2.GetComponent<Image>().color = new Color(m.r, m.g, m.b, 0.7f);
                text_25.text = string.Empty;
            } 
            else if (item.carID == 4)
            {
                Color m = CarButton3.GetComponent<Image>().color;
                CarButton3.GetComponent<Image>().color = new Color(m.r, m.g, m.b, 0.7f);
                text_26.text = string.Empty;
            }
            else if (item.carID == 5)
            {
                Color m = CarButton4.GetComponent<Image>().color;
                CarButton4.GetComponent<Image>().color = new Color(m.r, m.g, m.b, 0.7f);
                text_27.text = string.Empty;
            }
            else if (item.carID == 6)
            {
                Color m = CarButton5.GetComponent<Image>().color;
                CarButton5.GetComponent<Image>().color = new Color(m.r, m.g, m.b, 0.7f);
                text_28.text = string.Empty;
            }
        }
    }

    public void GameChoose()                                                        // 暂停关闭调用Banner
    {
        // Shows the pause panel, removes the banner, shows an interstitial and freezes game time
        // with timeScale 0.
        SetCurrentUI = "GameChoose";
        AndroidSDK.Instance.CAll_DestroyBannerAd();
        AndroidSDK.Instance.Pro_InterstitialAdShow(null, null, null, null);
        Time.timeScale = 0;
    }


    public void GameResume()                                                        // 继续游戏
    {
        // Two handles to the same activity are fetched; one shows the interstitial and the other
        // shows the banner again. Resuming restores timeScale to 1 and the GameUI panel.
        AndroidJavaClass cls_UnityPlayer1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_Activity1 = cls_UnityPlayer1.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass cls_UnityPlayer2 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_Activity2 = cls_UnityPlayer2.GetStatic<AndroidJavaObject>("currentActivity");
        // 显示插屏广告
        obj_Activity2.Call("showChap");
        obj_Activity1.Call("showBanner");
        Debug.Log("akls-1----------------GameResume" );
        SetCurrentUI = "GameUI";
        AndroidSDK.Instance.Is_One = true;
        Time.timeScale = 1;
    }

    /// <summary>
    /// Same reset as UpgradeCar_RightButton, and it also sets timeScale back to 1, undoing a freeze
    /// from GameChoose or GameOver.
    /// </summary>
    public void GameRestart()
    {
        Global.CurrentUI = "GameUI";
        AndroidSDK.Instance.Is_One = true;
        Time.timeScale = 1;
        Global.CarStatus = CarStatusEnum.None;
        Global.Score = 0;
        Global.Meters = 0;   // 距离
        Global.Oil = 1;      // 燃油
        AngelTime.TimeAll = 0;   // 时间
        Drive.MoneyAll = 0;
        Drive.TimeV1D = 0;
        Drive.CarDeath = false;
        Application.LoadLevel("LoadScene");
    }

    /// <summary>
    /// Leaves the run for the menu: the next UIManager opens SelectMap, the car choice falls back
    /// to car 1, the banner is removed and time runs again.
    /// </summary>
    public void GameReexit()
    {
        AndroidJavaClass cls_UnityPlayer2 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_Activity2 = cls_UnityPlayer2.GetStatic<AndroidJavaObject>("currentActivity");
        // 显示插屏广告
        obj_Activity2.Call("showChap");
        Debug.Log("akls-1----------------GameReexit");
        Global.CurrentUI = "SelectMap";
        AndroidSDK.Instance.CAll_DestroyBannerAd();
        Global.SelectCarID = 1;
        Global.CarStatus = CarStatusEnum.None;
        Time.timeScale = 1;
        Application.LoadLevel("LoadScene");
    }

    
    /// <summary>
    /// Returns from a coin dialog to the last main panel InitUI set up. With NameNum 0 it does
    /// nothing.
    /// </summary>
    public void CoinBack()
    {
        if (NameNum == 1)
        {
            SetCurrentUI = "SelectMap";
            return;
        }
        if ( NameNum == 2)
        {
            SetCurrentUI = "SelectCar";
            return;
        }
        if ( NameNum == 3)
        {
            SetCurrentUI = "UpgradeCar";
            return;
        }
    }
    public void BuyCoinOption(int SceneName) 
    {
        
    }

    /// <summary>
    /// Stores the chosen coin option in BuyCoin; UpdataCarImage resets it to 0.
    /// </summary>
    public void BuyCoinConfirm(int Coin) 
    {
        BuyCoin = Coin;
    }

    /// <summary>
    /// Ends a run. It switches the instance registered in Global.UI, which may not be this one, to
    /// the GameOver panel with time frozen. If none is registered (Unity's == treats a destroyed
    /// object as null), it loads the menu instead. The banner is removed in both cases.
    /// </summary>
    public void GameOver()
    {                      // 死亡显示广告

        AndroidJavaClass cls_UnityPlayer2 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_Activity2 = cls_UnityPlayer2.GetStatic<AndroidJavaObject>("currentActivity");
        // 显示插屏广告
        obj_Activity2.Call("showChap");
        Debug.Log("akls-1----------------GameOver");
        Global.CurrentUI = "GameOver";
        // The car choice resets to car 1 for the next visit to the car panel.
        Global.SelectCarID = 1;
        Global.CarStatus = CarStatusEnum.None;
        Time.timeScale = 0;
        Drive.CarDeath = false;

        if (Global.UI != null)
        {
            Global.UI.GetComponent<UIManager>().SetCurrentUI = "GameOver";
        }
        else
        {
            Global.CurrentUI = "SelectMap";
            // The menu is loaded instead of the game over screen, so time runs again.
            Time.timeScale = 1;
            Application.LoadLevel("LoadScene");
        }
        
        AndroidSDK.Instance.CAll_DestroyBannerAd();
    }

    
    /// <summary>
    /// Revival offer: shows an interstitial whose result goes to AD_click.
    /// </summary>
    public void GameResurgence()
    {
        AndroidSDK.Instance.CAll_ShowInterstitialAd(AD_click);
    }

    /// <summary>
    /// A successful ad revives the car. It is lifted 2 units, its rotation is reset to identity,
    /// and fuel is refilled. A failed ad ends the game.
    /// </summary>
    private void AD_click(bool succ)
    {
        Debug.Log("akls-1----------------AD_click" + succ);
        if (succ==true)
        {
            Global.drive.transform.position+= new Vector3(0, 2, 0);
            Global.drive.transform.rotation = Quaternion.identity;
            Global.Oil = 1;
            Time.timeScale = 1;
            SetCurrentUI = "GameUI";
        }
        else
        {
            AndroidSDK.Instance.ShowToast("复活失败");
            GameOver();
        }
    }
}
