/*
 * Plays runs on map0 and checks the HUD, the wheel motors and forces, goal payouts, fuel, air time
 * and flips, each way a run ends, the revive offer, the game over screen and the pause menu.
 * StartRun takes the menu to a running map with car 1, and the other test classes reuse it. A
 * script line of the form place v1 x y angle sets the car's spot and turn, and frames n advances
 * time.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests
{
    /// <summary>
    /// Chooses map 0, ticks and picks car 1, and the right buttons on the car and upgrade screens
    /// start the run. Five frames let the map load.
    /// </summary>
    public const string StartRun = "click Canvas SelectMap 0\nframes 1\ntoggle 1\nclick Canvas SelectCar 1\nclick Canvas SelectCar_RightButton\nclick Canvas UpgradeCar_RightButton\nframes 5";

    [Fact]
    public void StartingARunLoadsTheMapWithTheCarAndTheGameScreen()
    {
        using (var game = new Game())
        {
            // A score left over from earlier must be cleared when the run starts.
            Global.Score = 9;
            game.Run(StartRun);
            Assert.Equal("map0", Application.loadedLevelName);
            Assert.Equal(0, Global.Score);
            GameObject car = GameObject.Find("v1");
            Assert.Equal(GameObject.Find("StartPoint").transform.position, car.transform.position);
            Assert.Equal("0m/400m(Best:0m)", Game.Text("meters"));
            Assert.Equal("Score：0", Game.Text("score"));
            game.Run("place v1 30 0.9\nframes 1");
            Assert.Equal(30, Camera.main.transform.position.x, 3);
        }
    }

    [Fact]
    public void PedalsDriveTheWheelMotorsWithTheSummedData()
    {
        using (var game = new Game())
        {
            game.Run(StartRun + "\nkey D down\nframes 2");
            Drive drive = Game.Find<Drive>("v1");
            // v1: base -800, Engine -60 a level at level 1 + 4
            Assert.True(drive.backWheel.useMotor);
            // The front wheel's -300 equals the level share in the comment's sum; adding the base
            // -800 gives the back wheel's -1100.
            Assert.Equal(-1100, drive.backWheel.motor.motorSpeed, 3);
            Assert.Equal(-300, drive.frontWheel.motor.motorSpeed, 3);
            Assert.True(drive.AccelerationSound.isPlaying);
            Assert.Equal(10, drive.rigid.mass, 3);
            Assert.NotNull(Camera.main.GetComponent<CameraSpeed>());

            game.Run("key D up\nframes 2");
            Assert.False(drive.backWheel.useMotor);
            Assert.False(drive.AccelerationSound.isPlaying);
            // Releasing D switches the motor and its sound off; the retreat button sets the back
            // motor to +500.
            game.Run("click Canvas GameUI_ButtonRetreat\nframes 1");
            Assert.Equal(500, drive.backWheel.motor.motorSpeed, 3);

            // Nose up at 90 degrees: down force 5 along local down (1, 0), forward 4.5 along local
            // right (0, 1), back power 1 as (1, 0); a frame of half the time pushes half as much.
            game.Run("place v1 100 8 90");
            // addedForce is cleared before each measured frame so only that frame's pushes are
            // summed: 5 + 1 gives 6 on x, and at time scale 0.5 both parts halve to 3 and 2.25.
            drive.rigid.addedForce = new Vector2(0, 0);
            game.Run("frames 1");
            Assert.Equal(6, drive.rigid.addedForce.x, 3);
            Assert.Equal(4.5f, drive.rigid.addedForce.y, 3);
            Time.timeScale = 0.5f;
            drive.rigid.addedForce = new Vector2(0, 0);
            game.Run("frames 1");
            Assert.Equal(3, drive.rigid.addedForce.x, 3);
            Assert.Equal(2.25f, drive.rigid.addedForce.y, 3);
        }
    }

    [Fact]
    public void PassingAGoalPaysOnceMovesTheGoalAndSaves()
    {
        using (var game = new Game())
        {
            game.Run(StartRun + "\nplace v1 600 -0.5\nframes 5");
            Assert.Equal(100, Global.myUserData.coin);
            Assert.Equal(100, Global.Score);
            Assert.Equal("420m/800m(Best:0m)", Game.Text("meters"));
            Assert.Contains("\"AimNum\":800", PlayerPrefs.GetString("UserData"));

            // A later run pays the goal it is on, and the last goal (4000 m) once.
            game.Run("click Canvas GameChoose\nclick Canvas GameRestart\nframes 5\nplace v1 1150 -0.5\nframes 5");
            Assert.Equal(300, Global.myUserData.coin);
            Assert.Equal("805m/1500m(Best:0m)", Game.Text("meters"));
            game.Run("place v1 5715 -0.5\nframes 10");
            Assert.Equal(3000, Global.myUserData.coin);
            Assert.Equal("4001m/4000m(Best:0m)", Game.Text("meters"));
        }
    }

    [Fact]
    public void FuelDrainsWarnsAndEndsTheRunOnce()
    {
        using (var game = new Game())
        {
            // The low-fuel image must show at 0.15. Near 0 the run ends with the out-of-fuel
            // reason and a death count of 2. The score of 50 is only banked into coins once time
            // scale is back at 1.
            game.Run(StartRun + "\nframes 10");
            Assert.True(Global.Oil < 1);
            Global.Oil = 0.15f;
            game.Run("frames 3");
            Assert.True(Game.Find<Image>("fuellow").color.a > 0.9f);
            Global.Score = 50;
            Global.Oil = 0.0001f;
            game.Run("frames 3");
            Assert.Equal("GameOver", Global.CurrentUI);
            Assert.Equal(2, Global.DieNum);
            Assert.Equal("outoffuel", Game.Find<RawImage>("DieReason").texture.name);
            Time.timeScale = 1;
            game.Run("frames 3");
            Assert.Equal(50, Global.myUserData.coin);
        }
    }

    [Fact]
    public void AirTimePaysAndShowsTheLabel()
    {
        using (var game = new Game())
        {
            // From height 8 nothing is paid in the first 29 frames. By frame 31 the label shows
            // +25, and 30 more frames add 100.
            game.Run(StartRun + "\nplace v1 100 8\nframes 29");
            Assert.Equal(0, Global.Score);
            game.Run("frames 2");
            Assert.Equal(25, Global.Score);
            Assert.Equal("AIR TIME\n+25", Game.Text("AirTime"));
            Assert.True(Game.Find<Text>("AirTime").enabled);
            game.Run("frames 30");
            Assert.Equal(125, Global.Score);
        }
    }

    [Fact]
    public void AFullTurnPaysAFlip()
    {
        using (var game = new Game())
        {
            // Turning the car to 90, 180 and 270 degrees, two frames apart, completes one full
            // turn, worth 1000.
            game.Run(StartRun + "\nplace v1 100 8 90\nframes 2\nplace v1 100 8 180\nframes 2\nplace v1 100 8 270\nframes 2");
            Assert.Equal(1000, Global.Score);
            Assert.Equal("1×FLIP", Game.Text("AngelTime"));
            Assert.Equal(1, AngelTime.TimeAll);
        }
    }

    [Fact]
    public void RoofOnTheGroundOrAFallEndsTheRunAfterThePhoto()
    {
        using (var game = new Game())
        {
            // A roof on the ground starts a delay: after 10 frames the run goes on, and by 13 it
            // is over, with Global.T as the photo. A fall to y -61 gives the crash reason instead.
            game.Run(StartRun + "\nplace v1 200 0 180\nframes 10");
            Assert.Equal("GameUI", Global.CurrentUI);
            game.Run("frames 3");
            Assert.Equal("GameOver", Global.CurrentUI);
            Assert.Equal("turnover", Game.Find<RawImage>("DieReason").texture.name);
            Assert.Same(Global.T, Game.Find<RawImage>("Photo").texture);

            game.Run("click Canvas GameOver_ContinueButton\nframes 3\n" + StartRun + "\nplace v1 100 -61\nframes 3");
            Assert.Equal("crash", Game.Find<RawImage>("DieReason").texture.name);
        }
    }

    [Fact]
    public void WithANetworkTheFirstDeathOffersARevive()
    {
        using (var game = new Game())
        {
            // With a network, the first death stops time on the revive screen. Asking for a revive
            // shows interstitial 1, and the ad's click callback puts the car back at height 2 with
            // a full tank. The second death goes straight to GameOver.
            AndroidSDK.INTERSTITIAL = "1";
            game.Run(StartRun + "\nnetwork on\nplace v1 200 0 180\nframes 13");
            Assert.Equal("GameResurgence", Global.CurrentUI);
            Assert.Equal(0, Time.timeScale);
            string asked = game.Run("click Canvas GameResurgence");
            Assert.Contains("[android] ShowInterstitialAd(1)", asked);
            Global.Oil = 0.3f;
            game.Run("click AndroidSDK OnInterstitialAdClick 1\nframes 1");
            Assert.Equal("GameUI", Global.CurrentUI);
            Assert.Equal(1, Time.timeScale);
            Assert.Equal(2, GameObject.Find("v1").transform.position.y, 3);
            Assert.True(Global.Oil > 0.99f);

            game.Run("place v1 250 0 180\nframes 13");
            Assert.Equal("GameOver", Global.CurrentUI);
        }
    }

    [Fact]
    public void AFailedReviveShowsTheToastAndTheGameOverScreen()
    {
        using (var game = new Game())
        {
            // With no interstitial switch set, the revive fails: a toast is shown and GameOver
            // follows.
            game.Run(StartRun + "\nnetwork on\nplace v1 200 0 180\nframes 13");
            string output = game.Run("click Canvas GameResurgence\nframes 1");
            Assert.Contains("[android] ShowToast(复活失败)", output);
            Assert.Equal("GameOver", Global.CurrentUI);
        }
    }

    [Fact]
    public void GameOverScreenBanksAndShowsTheRunThenReturns()
    {
        using (var game = new Game())
        {
            // One flip (1000) and one air-time pay (25) make the 1025 coins. The fall to y -70
            // ends the run, banks them and saves 210 m as best distance.
            game.Run(StartRun + "\nplace v1 300 8 90\nframes 2\nplace v1 300 8 180\nframes 2\nplace v1 300 8 270\nframes 31\nplace v1 300 -70\nframes 3");
            Assert.Equal("DISTANCE : 210m", Game.Text("Distance"));
            Assert.Equal("COINS : 1025", Game.Text("Coins"));
            Assert.Equal("AIR TIME : 1", Game.Text("AirTime"));
            Assert.Equal("FLIP : 1", Game.Text("Flip"));
            Assert.Equal(1025, Global.myUserData.coin);
            Assert.Contains("\"bestDistance\":210", PlayerPrefs.GetString("UserData"));
            game.Run("click Canvas GameOver_ContinueButton\nframes 3");
            Assert.Equal("UI", Application.loadedLevelName);
            Assert.Equal("Best:210m", Game.Text("Best_0"));
        }
    }

    [Fact]
    public void PauseMenuStopsResumesRestartsAndExits()
    {
        using (var game = new Game())
        {
            // Pausing sets time scale 0 and resuming sets it back to 1. Restart reloads map0 with
            // score, meters and the car's x reset, and Reexit returns to the map list.
            game.Run(StartRun + "\nclick Canvas GameChoose\nframes 1");
            Assert.Equal(0, Time.timeScale);
            Assert.Equal("GameChoose", Global.CurrentUI);
            game.Run("click Canvas GameResume\nframes 1");
            Assert.Equal(1, Time.timeScale);
            Assert.Equal("GameUI", Global.CurrentUI);

            game.Run("place v1 100 0.9\nframes 1");
            Global.Score = 300;
            game.Run("click Canvas GameChoose\nclick Canvas GameRestart\nframes 5");
            Assert.Equal("map0", Application.loadedLevelName);
            Assert.Equal(0, Global.Score);
            Assert.Equal(0, Global.Meters);
            Assert.Equal(0, GameObject.Find("v1").transform.position.x, 3);

            game.Run("click Canvas GameChoose\nclick Canvas GameReexit\nframes 3");
            Assert.Equal("UI", Application.loadedLevelName);
            Assert.Equal("SelectMap", Global.CurrentUI);
        }
    }
}
