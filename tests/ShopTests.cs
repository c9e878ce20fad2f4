/*
 * Checks the coin shop, the free-coin ad and the AndroidSDK and ZYTools wrappers. Android calls
 * show up as lines starting with [android]: in the text that game.Run returns, or in the Console
 * output that Capture grabs for calls made directly. Static switches such as BANNER, VIDEO and
 * INTERSTITIAL are set to 1 to turn features on, and Send reaches non-public message methods by
 * reflection.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    [Fact]
    public void CoinShopListsPacksAndAddsCoinsOnlyWhenPaid()
    {
        using (var game = new Game())
        {
            game.Run("click Canvas SetCurrentUI InApp\nframes 1");
            Assert.Equal("1500", Game.Text("Coin0"));
            Assert.Equal("$2000", Game.Text("Price5"));
            // Buying only asks Android to pay. Coins arrive only when PayCallBack gets 1, not 0,
            // and pack 6 makes no call at all.
            string asked = game.Run("click InApp InApp_BuyGameCoin 0");
            Assert.Contains("[android] Pay($15, , coin_0)", asked);
            Assert.Equal(0, Global.myUserData.coin);
            Assert.Equal("", game.Run("click InApp InApp_BuyGameCoin 6"));
            AndroidSDK.Instance.PayCallBack("0");
            Assert.Equal(0, Global.myUserData.coin);
            AndroidSDK.Instance.PayCallBack("1");
            Assert.Equal(1500, Global.myUserData.coin);
            Assert.Contains("\"coin\":1500", PlayerPrefs.GetString("UserData"));
            game.Run("click Canvas CoinBack\nframes 1");
            Assert.Equal("SelectMap", Global.CurrentUI);

            // CoinBack returns to the screen the shop was opened from: the map list, or the car
            // screen after map 0 was picked.
            game.Run("click Canvas SelectMap 0\nclick Canvas SetCurrentUI InApp\nclick Canvas CoinBack");
            Assert.Equal("SelectCar", Global.CurrentUI);
        }
    }

    [Fact]
    public void FreeCoinsComeOnlyWithAWatchedAd()
    {
        using (var game = new Game())
        {
            // With no interstitial switch, the free-coin button gives nothing and the buy-map
            // screen stays open. With the switch on, the ad's callback adds 1 coin and goes back
            // to the map list.
            Global.myUserData.coin = 10;
            game.Run("click Canvas SelectMap 1\nclick Canvas Click_AddFreeGlobal");
            Assert.Equal(10, Global.myUserData.coin);
            Assert.Equal("BuyMap", Global.CurrentUI);

            AndroidSDK.INTERSTITIAL = "1";
            Assert.Contains("[android] ShowInterstitialAd(1)", game.Run("click Canvas Click_AddFreeGlobal"));
            game.Run("click AndroidSDK OnInterstitialAdClick 1\nframes 1");
            Assert.Equal(11, Global.myUserData.coin);
            Assert.Equal("SelectMap", Global.CurrentUI);
        }
    }

    [Fact]
    public void SdkSwitchesCallAndroidOnlyWhenOn()
    {
        using (var game = new Game())
        {
            AndroidSDK sdk = AndroidSDK.Instance;
            // With every switch off, no Android call is made and a video request answers false at
            // once.
            Assert.Equal("", game.Run("click AndroidSDK CAll_ShowBannerAd\nclick AndroidSDK CAll_ShowNativeAd\nclick AndroidSDK CAll_DestroyNativeAd"));
            bool? noVideo = null;
            sdk.CAll_ShowVideoAd(ok => noVideo = ok);
            Assert.False(noVideo);
            AndroidSDK.BANNER = AndroidSDK.NATIVE = AndroidSDK.VIDEO = "1";
            string on = game.Run("click AndroidSDK CAll_ShowBannerAd\nclick AndroidSDK CAll_DestroyBannerAd\nclick AndroidSDK CAll_ShowNativeAd");
            Assert.Contains("[android] ShowBannerAd()", on);
            Assert.Contains("[android] DestroyBannerAd()", on);
            Assert.Contains("[android] ShowNative()", on);

            bool? watched = null;
            sdk.CAll_ShowVideoAd(ok => watched = ok);
            Assert.False(watched);
            // A video request reaches Android only after VideoInitSucc; the answer then comes from
            // OnVideoAdCallBack, where 1 means watched.
            sdk.VideoInitSucc("1");
            watched = null;
            Assert.Contains("[android] ShowVideoAd()", Capture(() => sdk.CAll_ShowVideoAd(ok => watched = ok)));
            sdk.OnVideoAdCallBack("1");
            Assert.True(watched);

            Assert.Contains("[android] setRandom(0.2)", Capture(() => sdk.Pro_InterstitialAdShow()));
            Assert.Contains("[android] ShowToast(hi)", game.Run("click AndroidSDK ShowToast hi"));
            Assert.False(sdk.IsNetworking());
            game.Run("network on");
            Assert.True(sdk.IsNetworking());
        }
    }

    /// <summary>
    /// Redirects Console.Out for one call and restores it in finally, so a throwing call cannot
    /// leave the output redirected.
    /// </summary>
    static string Capture(Action act)
    {
        var writer = new System.IO.StringWriter();
        var old = Console.Out;
        Console.SetOut(writer);
        try { act(); } finally { Console.SetOut(old); }
        return writer.ToString();
    }

    [Fact]
    public void SdkRulesForTimeRangesInterstitialsRatesAndTimers()
    {
        using (var game = new Game())
        {
            AndroidSDK sdk = AndroidSDK.Instance;
            int hour = DateTime.Now.Hour;
            // TIME_RANGE holds hour spans split by |. A span holding the current hour passes, and
            // text that does not parse fails; (hour + 1) % 24 wraps hour 23 to 0.
            Assert.True(sdk.JudgeTimeRange());
            AndroidSDK.TIME_RANGE = (hour + 1) % 24 + "-" + (hour + 1) % 24 + "|" + hour + "-" + hour;
            Assert.True(sdk.JudgeTimeRange());
            AndroidSDK.TIME_RANGE = (hour + 1) % 24 + "-" + (hour + 1) % 24;
            Assert.False(sdk.JudgeTimeRange());
            AndroidSDK.TIME_RANGE = "x";
            Assert.False(sdk.JudgeTimeRange());

            Assert.False(sdk.InterstitialIfShow());
            AndroidSDK.InterstitialNumber = "0";
            Assert.True(sdk.InterstitialIfShow());
            AndroidSDK.InterstitialNumber = "2";
            AndroidSDK.TheGameSession = 3;
            Assert.True(sdk.InterstitialIfShow());
            AndroidSDK.TheGameSession = 4;
            Assert.False(sdk.InterstitialIfShow());

            // Rate stores the callback only once FirstStartTime is two hours back. With
            // TIME_INTERVAL 0 and RateNumber 3, two more calls still store it and the call after
            // that does not.
            AndroidSDKGameEvent<bool> rated = ok => { };
            sdk.Rate(rated, false);
            Assert.Null(sdk.onRateSuccess);
            PlayerPrefs.SetString("FirstStartTime", DateTime.Now.AddHours(-2).ToString());
            sdk.Rate(rated, false);
            Assert.Same(rated, sdk.onRateSuccess);
            sdk.onRateSuccess = null;
            AndroidSDK.TIME_INTERVAL = "0";
            AndroidSDK.RateNumber = "3";
            sdk.Rate(rated, false);
            sdk.Rate(rated, false);
            Assert.Same(rated, sdk.onRateSuccess);
            sdk.onRateSuccess = null;
            sdk.Rate(rated, false);
            Assert.Null(sdk.onRateSuccess);
            sdk.Rate(null, true);
            sdk.RateSuccess();
            Assert.Equal("True", PlayerPrefs.GetString("IsRated"));

            // A saved timing of 125 s with if_timing 1 shows 02:05 on unpause; 62 ticks take one
            // second off, and pausing saves 124.
            PlayerPrefs.SetInt("timing", 125);
            PlayerPrefs.SetInt("if_timing", 1);
            Send(sdk, "OnApplicationPause", false);
            Assert.Equal("02:05", sdk.ShowTime());
            for (int i = 0; i < 62; i++) sdk.Update_ThreeMinutes();
            Assert.Equal("02:04", sdk.ShowTime());
            Send(sdk, "OnApplicationPause", true);
            Assert.Equal(124, PlayerPrefs.GetInt("timing"));
            Engine.Close();
            Assert.True(PlayerPrefs.HasKey("RunTime"));

            AndroidSDK.BANNER = "1";
            Assert.Contains("[android] ShowBannerAd()", game.Run(RunTests.StartRun + "\nframes 62"));
        }
    }

    /// <summary>
    /// Invokes a non-public instance method by name; GetMethod gives null for an unknown name, so a
    /// wrong name throws.
    /// </summary>
    static void Send(object target, string method, params object[] args)
    {
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
    }

    [Fact]
    public void ExampleButtonsReachZyToolsAndTheReviewCheckAnswers()
    {
        using (var game = new Game())
        {
            GameObject example = new GameObject("ZYSDKExample");
            // The object is kept inactive until zyTools and outputText are set.
            example.SetActive(false);
            ZYSDKExample buttons = example.AddComponent<ZYSDKExample>();
            buttons.zyTools = example.AddComponent<ZYTools>();
            buttons.outputText = example.AddComponent<Text>();
            example.SetActive(true);
            string output = game.Run("click ZYSDKExample OnZYSDKShowBigPicButtonClicked\nclick ZYSDKExample OnZYSDKShowTriangleAdButtonClicked\n"
                + "click ZYSDKExample OnZYSDKHideTriangleAdButtonClicked\nclick ZYSDKExample OnZYSDKShowCircleAdButtonClicked\n"
                + "click ZYSDKExample OnZYSDKHideCircleAdButtonClicked\nclick ZYSDKExample OnZYSDKReviewPortButtonClicked\n"
                + "click ZYSDKExample OnZYSDKRateButtonClicked\nclick ZYSDKExample OnZYSDKCheckSecondReviewButtonClicked");
            // None of the ZY buttons makes an Android call; the review check and the rate callback
            // each write a status text to outputText.
            Assert.Equal("", output);
            Assert.Equal("当前不处于复查状态", buttons.outputText.text);
            buttons.zyTools.kOnRateBlock();
            Assert.Equal("评论成功", buttons.outputText.text);
        }
    }
}
