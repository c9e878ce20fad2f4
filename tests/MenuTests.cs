/*
 * Clicks through the menu screens and checks navigation, map and car purchases and part upgrades.
 * Results are read from Global.myUserData, from UI texts through Game.Text and from the UserData
 * save string in PlayerPrefs. Each purchase is tried once short of coins, where nothing may
 * change, and once with enough, where the coins drop and the save is written.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MapScreenOpensOwnedMapsAndSellsTheOthers()
    {
        using (var game = new Game())
        {
            game.Run("click Canvas SelectMap 0\nframes 1");
            Assert.Equal("SelectCar", Global.CurrentUI);

            // Escape returns to the map list. With 30000 coins map 1 is refused, and the 70000
            // shortfall matches the 100000 price shown later.
            game.Run("key Escape up\nframes 1");
            Global.myUserData.coin = 30000;
            game.Run("click Canvas SelectMap 1\nframes 1");
            Assert.Equal("BuyMap", Global.CurrentUI);
            Assert.Equal("Less Than 70000 Gold Coins", Game.Text("text_10"));
            game.Run("click Canvas ClickMapBuy");
            Assert.Equal("SelectMap", Global.CurrentUI);
            Assert.Equal(30000, Global.myUserData.coin);
            Assert.Single(Global.myUserData.mapList);

            game.Start();
            Global.myUserData.coin = 150000;
            game.Run("click Canvas SelectMap 1\nframes 1");
            Assert.Equal("Unlock Cost: 100000Coins", Game.Text("text_10"));
            game.Run("click Canvas ClickMapBuy\nframes 1");
            Assert.Equal(50000, Global.myUserData.coin);
            // The new map is saved with bestDistance 0 and a first goal of 400, the 400 m shown on
            // the run's meter.
            Assert.Contains("{\"mapID\":1,\"bestDistance\":0,\"AimNum\":400}", PlayerPrefs.GetString("UserData"));
            Assert.Equal("Cliff", Game.Text("text_21"));
            // Once the map is owned, the same button opens the car screen instead of the shop.
            game.Run("click Canvas SelectMap 1");
            Assert.Equal("SelectCar", Global.CurrentUI);
        }
    }

    [Fact]
    public void CarScreenShowsTheCarAndSellsLockedOnes()
    {
        using (var game = new Game())
        {
            // Toggle 2 and then SelectCar 2 shows a clone of v2 at CarPoint with no v1 model
            // beside it.
            game.Run("click Canvas SelectMap 0\nframes 1\ntoggle 2\nclick Canvas SelectCar 2\nframes 1");
            GameObject shown = GameObject.Find("v2(Clone)");
            Assert.Equal(GameObject.Find("CarPoint").transform.position, shown.transform.position);
            Assert.Null(GameObject.Find("v1(Clone)"));

            // 99999 coins are 1 short of the 100000 price, so the purchase is refused and nothing
            // changes.
            Global.myUserData.coin = 99999;
            game.Run("click Canvas SelectCar_RightButton\nframes 1");
            Assert.Equal("Less Than 1 Gold Coins", Game.Text("text_11"));
            game.Run("click Canvas ClickCarBuy");
            Assert.Single(Global.myUserData.carList);
            Assert.Equal(99999, Global.myUserData.coin);

            Global.myUserData.coin = 100000;
            game.Run("click Canvas SelectCar_RightButton\nframes 1");
            Assert.Equal("Unlock Cost: 100000Coins", Game.Text("text_11"));
            // Buying spends all 100000 coins, saves car 2 at part level 1 and then lets the right
            // button open its upgrades.
            game.Run("click Canvas ClickCarBuy\nframes 1");
            Assert.Equal(0, Global.myUserData.coin);
            Assert.Contains("{\"carID\":2,\"Level_0\":1", PlayerPrefs.GetString("UserData"));
            Assert.Equal("", Game.Text("text_24"));
            game.Run("click Canvas SelectCar_RightButton\nframes 1");
            Assert.Equal("UpgradeCar", Global.CurrentUI);
            game.Run("click Canvas UpgradeCar_LeftButton\nclick Canvas SelectCar_LeftButton\nframes 1");
            Assert.Equal("SelectMap", Global.CurrentUI);
        }
    }

    /// <summary>
    /// Scripts the path from the menu to the upgrade screen of car 1 on map 0.
    /// </summary>
    static void OpenUpgrades(Game game)
    {
        game.Run("click Canvas SelectMap 0\nframes 1\ntoggle 1\nclick Canvas SelectCar 1\nclick Canvas SelectCar_RightButton\nframes 1");
    }

    [Fact]
    public void UpgradeRaisesThePartChargesPlaysAndSaves()
    {
        using (var game = new Game())
        {
            OpenUpgrades(game);
            Assert.Equal("Engine", Game.Text("text_14"));
            Assert.Equal("Level 1/6", Game.Text("text_1"));
            Assert.Equal("500", Game.Text("text"));
            Assert.Equal("4wd", Game.Text("text_17"));

            // 600 coins against the 500 engine price leave 100, and the next level then costs
            // 1000.
            Global.myUserData.coin = 600;
            game.Run("click Canvas CarUpgrade 1\nframes 1");
            Assert.Equal("LevelUp", Global.CurrentUI);
            Assert.Equal("Upgrade Cost: 500 Coins", Game.Text("text_8"));
            game.Run("click Canvas ClickDetermine\nframes 1");
            Assert.Equal(100, Global.myUserData.coin);
            Assert.Equal("Level 2/6", Game.Text("text_1"));
            Assert.Equal("1000", Game.Text("text"));
            Assert.True(GameObject.Find("coinSound").GetComponent<AudioSource>().isPlaying);
            Assert.Contains("\"Level_0\":2", PlayerPrefs.GetString("UserData"));
        }
    }

    [Fact]
    public void UpgradeRefusesWithTooFewCoinsAndStopsAtTheTop()
    {
        using (var game = new Game())
        {
            OpenUpgrades(game);
            // 499 coins are one short of 500. The dialog warns, and confirming changes neither the
            // level nor the coins.
            Global.myUserData.coin = 499;
            game.Run("click Canvas CarUpgrade 1\nframes 1");
            Assert.Equal("You need buy more Coins", Game.Text("text_8"));
            game.Run("click Canvas ClickDetermine\nframes 1");
            Assert.Equal(1, Global.GetCurrentCar().Level_0);
            Assert.Equal(499, Global.myUserData.coin);

            // Level_1 is set directly and OnClick redraws the page, which shows level 3 of 4 at a
            // price of 2000. At level 4 both the page and the dialog for part 2 read Max Level.
            Global.GetCurrentCar().Level_1 = 3;
            game.Run("click Canvas OnClick\nframes 1");
            Assert.Equal("Level 3/4", Game.Text("text_3"));
            Assert.Equal("2000", Game.Text("text_2"));
            Global.GetCurrentCar().Level_1 = 4;
            game.Run("click Canvas OnClick\nframes 1");
            Assert.Equal("Max Level", Game.Text("text_2"));
            game.Run("click Canvas CarUpgrade 2\nframes 1");
            Assert.Equal("Max Level", Global.UI.transform.Find("LevelUp/text_8").GetComponent<UnityEngine.UI.Text>().text);
        }
    }
}
