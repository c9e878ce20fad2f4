/*
 * Bridges the game to the running Android activity and to a ZYTools component. Pay, login, quit,
 * toast, analytics and ad requests are forwarded to methods on the current activity, and results
 * come back through public one-string methods that fire stored callbacks, clearing the ad and
 * rating ones after one use. Awake must run first: it sets the singleton that the static
 * properties read, records the first launch time, initialises ZYTools and subscribes to its
 * parameter and rating events. When ZYTools reports online parameters, GetParam overwrites the
 * static switches, texts and probabilities that gate the banner, interstitial, native and video
 * calls. Rating state, the countdown timer and run time are kept in PlayerPrefs so they survive
 * restarts.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;

/// <summary>
/// RequireComponent makes Unity add a ZYTools alongside, so the GetComponent fallback in Awake
/// finds one when the zyTools field is left unassigned.
/// </summary>
[RequireComponent(typeof(ZYTools))]
public class AndroidSDK : MonoBehaviour
{
    //SDK 单例
    private static AndroidSDK _instance;
    /// <summary>
    /// Taken from this GameObject in Awake when left empty; Init and InitAdsdk are called on it
    /// there before any event is subscribed.
    /// </summary>
    public ZYTools zyTools;
    /// <summary>
    /// Passed as the first argument to zyTools.Init together with the platform name "android".
    /// </summary>
    public string zyKey;

    //区分开发者 jar包回调
    public AndroidSDKGameEvent<string> PayEvent;
    //插屏回调
    public AndroidSDKGameEvent<bool> onAdByCallBack;
    //激励回调
    public AndroidSDKGameEvent<bool> onVideoAdCallBack;
    //给评价回调
    public AndroidSDKGameEvent<bool> onRateSuccess;

    /// <summary>
    /// Start of the current foreground stretch; reset on resume and subtracted on pause and quit to
    /// add whole minutes to RunTime.
    /// </summary>
    private DateTime start;
    public AndroidSDKGameEvent AddParamCallBack;

    //评价中文标题
    public static string RateTitleCN = "玩的开心吗？";
    //评价中文文本
    public static string RateTextCN = "给我们一个评价吧，祝你好运！\n";
    //评价中文确认按钮
    public static string RateYesButCN = "现在就去";
    //评价中文取消按钮
    public static string RateNoButCN = "以后再说";
    //评价时间间隔
    public static string TIME_INTERVAL = "30";
    //待定
    public static string RateSuccButCN = "感谢您的评价";
    //评价英文标题
    public static string RateTitleEN = "RATE US！";
    //评价英文文本
    public static string RateTextEN = "Please give us a review.And good luck！\n";
    //评价英文确认按钮
    public static string RateYesButEN = "GO";
    //评价英文取消按钮
    public static string RateNoButEN = "No";
    /// <summary>
    /// English thank-you text, the last argument to zyTools.RateWithTip when the system language is
    /// not Chinese.
    /// </summary>
    public static string RateSuccButEN = "Thank you for your comment.";
    //评价次数
    public static string RateNumber = "3";
    //横幅广告是否开启
    public static string BANNER = "0";
    //插屏广告是否开启
    public static string INTERSTITIAL = "0";
    //视频广告是否开启
    public static string VIDEO = "0";
    //激励广告时间段
    public static string TIME_RANGE = "0-24";
    //插屏广告展示次数  -1为不展示；0为每次都展示；其他的为间隔展示次数
    public static string InterstitialNumber = "-1";
    //原生广告是否开启
    public static string NATIVE = "0";
    //激励广告Toast提示
    public static string TOASTTEXT = "请阅读广告信息";
    //激励广告领取金额
    public static string GETGOLD = "100";
    //金币奖励是否开启
    public static string
        Gold = "0";
    //点击升级概率
    public static string upgReturn= "0";
    //点击领取概率
    public static string selectReturn = "0";
    //购买车辆概率
    public static string buyCarReturn = "0";
    //横幅广告展示间隔
    public static string bannerTime = "10";
    /// <summary>
    /// Filled from the IfShowFreeButton online parameter and stays "0" when that key is absent.
    /// </summary>
    public static string
        IfShowFreeButton = "0";
    /// <summary>
    /// Parsed with long.Parse from the FreeGlobal parameter; text that does not parse throws inside
    /// GetParam, which stops every later key from being applied.
    /// </summary>
    public static long
        FreeGlobal = 1;

    //随机显示广告概率
    public float adShowProbability = 0.2f;
    //原生广告显示概率
    public float random = 0.2f;
    //原生升级概率
    public float upgRandom = 0.2f; 
    //原声购车概率
    public float buyCarRandom = 0.2f;
    //普通原声开启概率
    public float selectProbability= 0.5f;
    //购车原声开启概率
    public float selectBuyCar= 0.6f;
    //升级原声开启概率
    public float SelectUpgCar= 0.7f;
    //横幅广告加载
    private float bannernexttime = 10;
    //视频广告刷时间限制
    private float videoTimeLimit = 10;

    //时间类型
    public enum _time
    {
        /// <summary>
        /// Selects which part of a span TDOA returns; only minutes is a total, the other three are
        /// components of the span.
        /// </summary>
        days,
        housrs,
        minutes,
        seconds
    };

    //是否为暂停状态
    public bool isPause = true;
    /// <summary>
    /// Read-only access to the instance set in Awake; it is null before any Awake has run.
    /// </summary>
    public static AndroidSDK Instance
    {
        get
        {
            return _instance;
        }
    }

    /// <summary>
    /// Removes the three handlers added in Awake so the ZYTools events no longer reach a destroyed
    /// component.
    /// </summary>
    void OnDestroy()
    {
        zyTools.kOnGetParamBack -= OnGetParamSuccess;
        zyTools.kOnRateBlock -= OnRateSuccess;
        zyTools.kOnGetParamError -= OnGetParamError;
    }
    /// <summary>
    /// Only logs, so the static defaults or earlier online values stay in force when a parameter
    /// fetch fails.
    /// </summary>
    void OnGetParamError(string errorMessage)
    {
        //参数获取错误 errorMessage为错误信息
        Debug.Log("在线参数错误：" + errorMessage);
    }

    /// <summary>
    /// Raised by ZYTools when online parameters arrive; msg is only logged, and the values are read
    /// again key by key in GetParam.
    /// </summary>
    void OnGetParamSuccess(string msg)
    {
        Debug.Log("在线参数：" + msg);
        GetParam();
    }
    /// <summary>
    /// Adapter from the parameterless ZYTools rate event to RateSuccess.
    /// </summary>
    void OnRateSuccess()
    { 
        RateSuccess();
    }

    /// <summary>
    /// Order matters: _instance must be set before FirstStartTime, whose setter dereferences
    /// Instance, and zyTools must be resolved before Init, InitAdsdk and the subscriptions. The
    /// FirstStartTime setter writes only when no value is stored yet, so only the first launch is
    /// recorded.
    /// </summary>
    void Awake()
    {

        _instance = this;
        FirstStartTime = DateTime.Now.ToString();
        if (zyTools == null)
        {
            zyTools = GetComponent<ZYTools>();
        }
        zyTools.Init(zyKey, "android", string.Empty);
        zyTools.InitAdsdk();

        zyTools.kOnGetParamBack += OnGetParamSuccess;
        zyTools.kOnRateBlock += OnRateSuccess;
        zyTools.kOnGetParamError += OnGetParamError;

    }

    /// <summary>
    /// Marks this object to survive scene loads, then loads the UI scene and asks the activity to
    /// log in, so this component stays alive as the singleton across scenes.
    /// </summary>
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
        SceneManager.LoadScene("UI");
        Instance.CAll_Login();
    }

    /// <summary>
    /// Value the countdown starts from when no saved timing exists and goes back to when
    /// Update_ThreeMinutes reaches zero.
    /// </summary>
    [NonSerialized]
    public int starttime = 0;

    /// <summary>
    /// Set true on first launch by the FirstStartTime setter, saved with the remaining time by
    /// SetTiming and restored on resume.
    /// </summary>
    [NonSerialized]
    public bool if_timing = false;//是否计时

    /// <summary>
    /// Seconds accumulated toward the next one-second tick of the countdown.
    /// </summary>
    float nexttime = 0;
    /// <summary>
    /// Remaining countdown in seconds, formatted as mm:ss by ShowTime.
    /// </summary>
    int timing = 0;//当前计时
    /// <summary>
    /// 监听返回键 退出应用
    /// </summary>

    void Update()
    {
        // Escape and the Exclaim key both lead to CAll_AppQuit, which saves user data before
        // asking the activity to quit.
        if (ClickBack())
        {
            CAll_AppQuit();
        }

        if (Input.GetKeyDown(KeyCode.Exclaim))
        {
            CAll_AppQuit();
        }
    }
    /// <summary>
    /// 监听应用暂停状态
    /// </summary>

    void OnApplicationPause(bool pause)
    {
        // On pause, the minutes since start are added to RunTime and the countdown is saved; 12
        // minutes 40 seconds adds 12, because the int cast truncates TotalMinutes.
        if (pause)
        {
            //保存累计时间
            //累计运行时间
            RunTime += (int)(DateTime.Now - start).TotalMinutes;
            SetTiming(timing);
        }
        else
        {
            // On resume the timer flag and remaining time come back from PlayerPrefs, and start is
            // reset so the next pause counts only this stretch.
            if_timing = PlayerPrefs.HasKey("if_timing") && PlayerPrefs.GetInt("if_timing") == 1;
            timing = GetTiming();
            start = DateTime.Now;
        }
    }
    /// <summary>
    /// Same bookkeeping as a pause, so run time and countdown are stored on quit as well.
    /// </summary>
    void OnApplicationQuit()
    {
        //保存累计时间
        //累计运行时间
        RunTime += (int)(DateTime.Now - start).TotalMinutes;
        SetTiming(timing);
    }


    /// <summary>
    /// 调用支付方法
    /// </summary>
    /// <param name="money">支付金额</param>
    /// <param name="verification">校验验证</param>
    /// <param name="productid">商品Id</param>
    /// <param name="PayCallBack">支付回调函数</param>

    public void Call_Pay(string money, string verification, string productid, string paytype, AndroidSDKGameEvent<string> PayCallBack)
    {
        try
        {
            // A null callback keeps whichever PayEvent was stored before, so the next PayCallBack
            // result goes to that earlier handler.
            if (PayCallBack != null)
            {
                PayEvent = PayCallBack;
            }
            // UnityPlayer.currentActivity is the usual Unity route to the running Android
            // activity; the call looks up a Pay method taking four strings on it.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("Pay", new object[] { money, verification, productid, paytype });// 调用插件脚本
        }
        catch (Exception e)
        {
            // Any failure, including a missing Java method, is only logged; no pay result is
            // delivered, so a waiting PayEvent hears nothing.
            Debug.LogError(e.ToString());
        }
    }
    /// <summary>
    /// Same as the four-argument overload without paytype, so the activity's Pay is called with
    /// three strings.
    /// </summary>
    public void Call_Pay(string money, string verification, string productid, AndroidSDKGameEvent<string> PayCallBack)
    {
        try
        {
            if (PayCallBack != null)
            {
                PayEvent = PayCallBack;
            }
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("Pay", new object[] { money, verification, productid });// 调用插件脚本
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
    }
    /// <summary>
    /// Two-argument form: only money and verification are sent to Pay.
    /// </summary>
    public void Call_Pay(string money, string verification, AndroidSDKGameEvent<string> PayCallBack)
    {
        try
        {
            if (PayCallBack != null)
            {
                PayEvent = PayCallBack;
            }
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("Pay", new object[] { money, verification });// 调用插件脚本
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
    }
    /// <summary>
    /// 调用登录方法
    /// </summary>
    void CAll_Login()
    {
        try
        {
            // Called once from Start; a failure is logged and the game continues without login.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("Login");// 调用插件脚本
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
    }
    /// <summary>
    /// 调用退出游戏方法
    /// </summary>
    public void CAll_AppQuit()
    {
        // User data is saved before the Java call and again after it, so the first save has
        // happened even if the call throws and is caught.
        Global.SaveUserData();
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("AppQuit");// 调用插件脚本
            Global.SaveUserData();
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
    }
    /// <summary>
    /// 调用显示Banner广告
    /// </summary>
    public void CAll_ShowBannerAd()
    {
        try
        {
            // Runs only when the Banner online parameter is exactly "1"; any other text, such as
            // "true", keeps banners off.
            if (BANNER.Equals("1"))
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call("ShowBannerAd");// 调用插件脚本
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
    }
    /// <summary>
    /// 调用销毁Banner广告
    /// </summary>
    public void CAll_DestroyBannerAd()
    {
        try
        {
            // Same gate as showing, so with banners switched off remotely no destroy request is
            // sent.
            if (BANNER.Equals("1"))
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call("DestroyBannerAd");// 调用插件脚本	
            }

        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
    }
    /// <summary>
    /// 调用展示插屏广告
    /// </summary>
    public void CAll_ShowInterstitialAd(AndroidSDKGameEvent<bool> interstitialAdByCallBack)
    {
        try
        {
            // The callback is stored before the gate is checked, so the disabled branch below can
            // report to it.
            if(interstitialAdByCallBack != null)
            {
                onAdByCallBack = interstitialAdByCallBack;
            }
            if (INTERSTITIAL.Equals("1"))
            {
                
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                // The activity receives "0" when no callback is waiting and "1" when one is stored
                // in onAdByCallBack.
                if (interstitialAdByCallBack == null)
                {
                    Debug.Log("插屏回调为空");
                    jo.Call("ShowInterstitialAd", new object[] { "0" });// 为空 插屏广告没有回调
                }
                else
                {
                    Debug.Log("插屏回调执行");
                    onAdByCallBack = interstitialAdByCallBack;
                    jo.Call("ShowInterstitialAd", new object[] { "1" });// 传值1 插屏广告有回调
                }

            }
            else
            {
                // With interstitials off, a waiting caller is told false at once through
                // OnInterstitialAdClick, which also clears the stored callback.
                if (interstitialAdByCallBack != null)
                {
                    OnInterstitialAdClick("0");
                }


            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
    }

    /// <summary>
    /// 调用开屏广告
    /// </summary>
    public void CAll_ShowOpenAd()
    {
        try
        {
            // Splash requests skip the online switches and go straight to the activity.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("ShowSplash");// 调用插件脚本

        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
    }
    /// <summary>
    /// 调用展示Native广告
    /// </summary>
    public void CAll_ShowNativeAd()
    {
        try
        {
            // Shown only when the Native online parameter is exactly "1".
            if (NATIVE.Equals("1"))
            {
                Debug.Log("开启原生广告");
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call("ShowNative");// 调用插件脚本

            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
    }
    /// <summary>
    /// 调用销毁Native广告
    /// </summary>
    public void CAll_DestroyNativeAd()
    {
        try
        {
            if (NATIVE.Equals("1"))
            {
                Debug.Log("关闭原生广告");
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call("DestroyNative");// 调用插件脚本	

            }

        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
    }

    /// <summary>
    /// 调用展示激励视频广告
    /// </summary>
    public void CAll_ShowVideoAd(AndroidSDKGameEvent<bool> videoAdByCallBack)
    {
        try
        {
            if (videoAdByCallBack != null)
            {
                onVideoAdCallBack = videoAdByCallBack;
            }
            if (VIDEO.Equals("1"))
            {
                // The activity is asked to show only after VideoInitSucc has marked an ad as
                // loaded; otherwise the caller gets false at once and loading is left to
                // Call_InitVideoAd.
                if (videoLoadAd)
                {
                    AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                    AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                    jo.Call("ShowVideoAd");// 调用插件脚本	
                }
                else
                {
                    OnVideoAdCallBack("0");
                }
            }
            else if (videoAdByCallBack != null)
            {
                // When video is off, a caller waiting on a callback still gets false at once.
                OnVideoAdCallBack("0");
            }

        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
    }
    /// <summary>
    /// 刷新视频广告
    /// </summary>
    void Call_InitVideoAd()
    {
        try
        {
            // Requests a load only while video is enabled and nothing is marked loaded, so
            // repeated calls from UpdateInitVideoAd stop once VideoInitSucc reports success.
            if (VIDEO.Equals("1") && !videoLoadAd)
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call("InitVideoAd");// 调用插件脚本	
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
    }
    /// <summary>
    /// Changed only by VideoInitSucc, which ignores reports while VIDEO is not "1".
    /// </summary>
    [NonSerialized]
    public bool videoLoadAd = false;//视频广告加载成功标志

    /// <summary>
    /// 弹出土司
    /// </summary>
    /// <param name="text"></param>
    public void ShowToast(string text)
    {
        try
        {
            // Used by InterstitialAd_Tips; failures are only logged.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("ShowToast", new object[] { text });// 调用插件脚本	
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
    }
    /// <summary>
    /// Ignores its string and quits the Unity application; it has the same one-string shape as the
    /// result methods below.
    /// </summary>
    public void AppQuit(string str)
    {
        Application.Quit();
    }
    /// <summary>
    /// Forwards the raw result string to PayEvent; unlike the ad callbacks PayEvent is not cleared,
    /// so it receives every later result until a pay call replaces it.
    /// </summary>
    public void PayCallBack(string succ)
    {
        if (PayEvent != null)
        {
            PayEvent(succ);
        }
    }
    /// <summary>
    /// Only "1" counts as true; any other value, null included, gives false. The callback is
    /// cleared after one call, so each request is answered at most once.
    /// </summary>
    public void OnInterstitialAdClick(string click)
    {
        if (onAdByCallBack != null)
        {
            if ("1".Equals(click))
            {
                onAdByCallBack(true);
            }
            else
            {
                onAdByCallBack(false);
            }
            onAdByCallBack = null;
        }
    }
    /// <summary>
    /// Same one-shot pattern for rewarded video: "1" gives true, everything else false, then the
    /// callback is cleared.
    /// </summary>
    public void OnVideoAdCallBack(string show)
    {
        if (onVideoAdCallBack != null)
        {
            if ("1".Equals(show))
            {
                onVideoAdCallBack(true);
            }
            else
            {
                onVideoAdCallBack(false);
            }
            onVideoAdCallBack = null;
        }
    }
    /// <summary>
    /// Reports are ignored while video is switched off; "1" marks an ad as loaded and any other
    /// value marks none.
    /// </summary>
    public void VideoInitSucc(string succ)
    {
        if (VIDEO.Equals("1"))
        {
            videoLoadAd = "1".Equals(succ);
        }
    }

    /// <summary>
    /// 评价方法
    /// </summary>
    /// <param name="callback">评价后回调</param>
    /// <param name="proactive">是否为主动触发评价 或手动触发评价</param>
    public void Rate(AndroidSDKGameEvent<bool> callback,bool proactive)
    {
        // Exceptions are swallowed without a log here, so a failing dialog leaves no trace.
        try
        {
            // A passive request (proactive false) that fails CommentWhether may show an
            // interstitial without a callback instead, and the rate callback is neither stored nor
            // called. A proactive request skips both checks and goes straight to the dialog.
            if (!proactive && !CommentWhether())
            {
                if (InterstitialIfShow())
                {
                    CAll_ShowInterstitialAd(null);
                }
                return;
            }
            else
            {
                // Any of the three Chinese system languages selects the CN texts.
                if (IsTranslate())//判断是否为中文
                {
                    //评价的弹出标题 弹出语 取消按钮 确认按钮 评价成功的标语
                    zyTools.RateWithTip(RateTitleCN, RateTextCN, RateYesButCN, RateNoButCN, RateSuccButCN);
                }
                else
                {
                    zyTools.RateWithTip(RateTitleEN, RateTextEN, RateYesButEN, RateNoButEN, RateSuccButEN);
                }
                // The callback is stored after the dialog is requested; RateSuccess fires it once
                // when ZYTools reports a rating.
                if (callback != null)
                {
                    onRateSuccess = callback;
                }
            }
        }
        catch (System.Exception e)
        {

        }
    }
    /// <summary>
    /// Latches IsRated in PlayerPrefs so CommentWhether stops offering the prompt, then fires and
    /// clears the rate callback.
    /// </summary>
    public void RateSuccess()
    {
        
        IsRated = true;
        if (onRateSuccess != null)
        {
            onRateSuccess(true);
            onRateSuccess = null;
        }
    }

    /// <summary>
    /// 两个时间点间隔
    /// </summary>
    /// <param name="starttime"></param>
    /// <param name="endtime"></param>
    /// <param name="time"></param>
    /// <returns></returns>

    int TDOA(DateTime starttime, DateTime endtime, _time time)
    {
        // Duration makes the span positive, so argument order does not matter. For 1 day 2 hours 5
        // minutes 30 seconds, days gives 1, housrs 2, minutes 1565 and seconds 30.
        TimeSpan diffTime = (starttime - endtime).Duration();//参与计算的值
        switch (time)
        {
            case _time.days:
                return diffTime.Days;
            case _time.housrs:
                return diffTime.Hours;
            case _time.minutes:
                return (int)diffTime.TotalMinutes;
            case _time.seconds:
                return diffTime.Seconds;
            default:
                return -1;
        }
    }

    /// <summary>
    /// 判断是否可以弹出评价
    /// </summary>
    /// <returns></returns>
    bool CommentWhether()
    {
        // Once IsRated is true this returns false, so passive prompts stop for good.
        if (!IsRated)
        {

            // Total minutes since the first start, so after 1 hour 5 minutes time is 65. TDOA
            // never returns -1 for the minutes case.
            int time = TDOA(Convert.ToDateTime(FirstStartTime), DateTime.Now, _time.minutes);//获取应用首次安装到当前时间非分钟
            int parm;
            // Online values that do not parse fall back to 30 minutes and 3 prompts.
            int interval = int.TryParse(TIME_INTERVAL, out parm) ? parm : 30;
            int maxCount = int.TryParse(RateNumber, out parm) ? parm : 3;
            // With the defaults, a player who installed 45 minutes ago and has seen 2 prompts this
            // run qualifies (45 >= 30, 2 < 3), and the count becomes 3, which blocks further
            // prompts. rateCountOnDay is a plain field, so it restarts at 0 on each launch.
            if (time != -1 && rateCountOnDay < maxCount && time >= interval)
            {
                rateCountOnDay++;
                return true;
            }
        }
        Debug.Log("评价不能展示");
        return false;
    }

    /// <summary>
    /// 获取在线参数
    /// </summary>
    void GetParam()
    {
        try
        {
            // Each key is applied only when ZYTools returns a non-empty string, so missing keys
            // keep their current values. The numeric keys go through float.Parse or long.Parse;
            // the first bad value throws, the empty catch swallows it, and every key after it in
            // this order keeps its old value.
            if (zyTools.GetParamOf("FreeGlobal") != string.Empty)
            {
                FreeGlobal = long.Parse(zyTools.GetParamOf("FreeGlobal"));
            }
            if (zyTools.GetParamOf("IfShowFreeButton") != string.Empty)
            {
                IfShowFreeButton = zyTools.GetParamOf("IfShowFreeButton");
            }
            if (zyTools.GetParamOf("BannerIntervalTime") != string.Empty)
            {
                bannernexttime = float.Parse(zyTools.GetParamOf("BannerIntervalTime"));
            }
            if (zyTools.GetParamOf("InterstitialNumber") != string.Empty)
            {
                InterstitialNumber = zyTools.GetParamOf("InterstitialNumber");
            }
            if (zyTools.GetParamOf("RateTitleCN") != string.Empty)
            {
                RateTitleCN = zyTools.GetParamOf("RateTitleCN");
            }
            if (zyTools.GetParamOf("RateTextCN") != string.Empty)
            {
                RateTextCN = zyTools.GetParamOf("RateTextCN");
            }
            if (zyTools.GetParamOf("RateYesButCN") != string.Empty)
            {
                RateYesButCN = zyTools.GetParamOf("RateYesButCN");
            }
            if (zyTools.GetParamOf("RateNoButCN") != string.Empty)
            {
                RateNoButCN = zyTools.GetParamOf("RateNoButCN");
            }
            if (zyTools.GetParamOf("RateSuccButCN") != string.Empty)
            {
                RateSuccButCN = zyTools.GetParamOf("RateSuccButCN");
            }
            if (zyTools.GetParamOf("RateTitleEN") != string.Empty)
            {
                RateTitleEN = zyTools.GetParamOf("RateTitleEN");
            }
            if (zyTools.GetParamOf("RateTextEN") != string.Empty)
            {
                RateTextEN = zyTools.GetParamOf("RateTextEN");
            }
            if (zyTools.GetParamOf("RateYesButEN") != string.Empty)
            {
                RateYesButEN = zyTools.GetParamOf("RateYesButEN");
            }
            if (zyTools.GetParamOf("RateNoButEN") != string.Empty)
            {
                RateNoButEN = zyTools.GetParamOf("RateNoButEN");
            }
            if (zyTools.GetParamOf("RateSuccButEN") != string.Empty)
            {
                RateSuccButEN = zyTools.GetParamOf("RateSuccButEN");
            }
            if (zyTools.GetParamOf("TimeInterval") != string.Empty)
            {
                TIME_INTERVAL = zyTools.GetParamOf("TimeInterval");
            }
            if (zyTools.GetParamOf("RateNumber") != string.Empty)
            {
                RateNumber = zyTools.GetParamOf("RateNumber");
            }
            if (zyTools.GetParamOf("Banner") != string.Empty)
            {
                BANNER = zyTools.GetParamOf("Banner");
            }
            if (zyTools.GetParamOf("Interstitial") != string.Empty)
            {
                INTERSTITIAL = zyTools.GetParamOf("Interstitial");
            }
            if (zyTools.GetParamOf("Video") != string.Empty)
            {
                VIDEO = zyTools.GetParamOf("Video");
            }
            if (zyTools.GetParamOf("TimeRange") != string.Empty)
            {
                TIME_RANGE = zyTools.GetParamOf("TimeRange");
            }
            if (zyTools.GetParamOf("Native") != string.Empty)
            {
                NATIVE = zyTools.GetParamOf("Native");
            }
            if (zyTools.GetParamOf("ToastText") != string.Empty)
            {
                TOASTTEXT = zyTools.GetParamOf("ToastText");
            }
            if (zyTools.GetParamOf("GetGold") != string.Empty)
            {
                GETGOLD = zyTools.GetParamOf("GetGold");
            }
            if (zyTools.GetParamOf("Gold") != string.Empty)
            {
                Gold = zyTools.GetParamOf("Gold");
            }
            if (zyTools.GetParamOf("AdShowProbability") != string.Empty)
            {
                 adShowProbability = float.Parse(zyTools.GetParamOf("AdShowProbability"));
            }
            if (zyTools.GetParamOf("Random") != string.Empty)
            {
                random = float.Parse(zyTools.GetParamOf("Random"));
            }
            if (zyTools.GetParamOf("UpgRandom") != string.Empty)
            {
                upgRandom = float.Parse(zyTools.GetParamOf("UpgRandom"));
            }
            if (zyTools.GetParamOf("BuyCarRandom") != string.Empty)
            {
                buyCarRandom = float.Parse(zyTools.GetParamOf("BuyCarRandom"));
            }
            if (zyTools.GetParamOf("UpgReturn") != string.Empty)
            {
                upgReturn = zyTools.GetParamOf("UpgReturn");
            }
            if (zyTools.GetParamOf("SelectReturn") != string.Empty)
            {
                selectReturn = zyTools.GetParamOf("SelectReturn");
            }
            if (zyTools.GetParamOf("BuyCarReturn") != string.Empty)
            {
                buyCarReturn = zyTools.GetParamOf("BuyCarReturn");
            }
            // BannerTime feeds the banner countdown in Update_BannerIsShow; the BannerIntervalTime
            // key above fills a separate field.
            if (zyTools.GetParamOf("BannerTime") != string.Empty)
            {
                bannerTime = zyTools.GetParamOf("BannerTime");
            }
            if (zyTools.GetParamOf("SelectProbability") != string.Empty)
            {
                selectProbability = float.Parse(zyTools.GetParamOf("SelectProbability"));
            }
            if (zyTools.GetParamOf("SelectBuyCar") != string.Empty)
            {
                selectBuyCar = float.Parse(zyTools.GetParamOf("SelectBuyCar"));
            }
            if (zyTools.GetParamOf("SelectUpgCar") != string.Empty)
            {
                SelectUpgCar = float.Parse(zyTools.GetParamOf("SelectUpgCar"));
            }
        }
        catch (Exception e)
        {

        }
    }
    public void AddParam(AndroidSDKGameEvent addParam)
    {
        // A null argument leaves an earlier AddParamCallBack in place.
        if (addParam != null)
        {
            AddParamCallBack = addParam;
        }
    }
    /*=========================================计时===================================================*/
    #region 计时
    /// <summary>
    /// 获取计时时间
    /// </summary>
    /// <returns></returns>
    int GetTiming()
    {
        // Prefers the saved countdown, and without one starts from starttime; the result is also
        // written into timing.
        if (PlayerPrefs.HasKey("timing"))
        {
            timing = PlayerPrefs.GetInt("timing");
        }
        else
        {
            timing = starttime;
        }
        return timing;
    }
    /// <summary>
    /// 保存计时时间
    /// </summary>
    /// <param name="time"></param>
    void SetTiming(int time)
    {
        // Stores the remaining seconds and the running flag together and flushes with Save, so
        // both survive the process being killed after a pause.
        timing = time;
        PlayerPrefs.SetInt("timing", time);
        PlayerPrefs.SetInt("if_timing", if_timing ? 1 : 0);
        PlayerPrefs.Save();
    }
    #endregion
    /*===========================================首次启动时间================================================*/
    #region 首次启动时间
    string firstStartTime;
    /// <summary>
    /// The getter prefers the stored value over the field. The setter writes only when nothing is
    /// stored, so the first launch time is kept across launches, and that first write also starts
    /// the countdown by setting if_timing.
    /// </summary>
    static string FirstStartTime
    {
        get
        {
            if (PlayerPrefs.HasKey("FirstStartTime"))
            {
                Instance.firstStartTime = PlayerPrefs.GetString("FirstStartTime");
            }
            return Instance.firstStartTime;
        }
        set
        {
            if (!PlayerPrefs.HasKey("FirstStartTime"))
            {
                Instance.firstStartTime = value;
                PlayerPrefs.SetString("FirstStartTime", Instance.firstStartTime);
                PlayerPrefs.Save();
                Instance.if_timing = true;//标记重新计时
            }
        }
    }
    int runTime;
    /// <summary>
    /// Used as read-modify-write by OnApplicationPause and OnApplicationQuit: the getter reloads
    /// the stored total and the setter saves it at once.
    /// </summary>
    static int RunTime
    {
        get
        {
            if (PlayerPrefs.HasKey("RunTime"))
            {
                Instance.runTime = PlayerPrefs.GetInt("RunTime");
            }
            return Instance.runTime;
        }
        set
        {
            Instance.runTime = value;
            PlayerPrefs.SetInt("RunTime", Instance.runTime);
            PlayerPrefs.Save();
        }
    }
    #endregion

    /*============================================给评价===============================================*/
    #region 给评价
    int rateCountOnDay;
    /// <summary>
    /// 是否已评价过
    /// </summary>
    bool isRated;
    /// <summary>
    /// A one-way latch: the setter replaces the field only while it is false, so once true it stays
    /// true, and it writes the field back as "True" or "False". The getter reloads that text with
    /// Boolean.Parse.
    /// </summary>
    static bool IsRated
    {
        get
        {
            if (PlayerPrefs.HasKey("IsRated"))
            {
                Instance.isRated = Boolean.Parse(PlayerPrefs.GetString("IsRated"));
            }
            return Instance.isRated;
        }
        set
        {
            if (!Instance.isRated)
            {
                Instance.isRated = value;
            }
            PlayerPrefs.SetString("IsRated", Instance.isRated.ToString());
            Debug.Log(Instance.isRated.ToString());
            PlayerPrefs.Save();
        }
    }
    #endregion

    /*==========================================待用===============================================*/
    #region 待用
    /// <summary>
    /// 统计打点自定义事件（次数计算）
    /// </summary>
    /// <param name="name">事件名字</param>  event_name
    /// <param name="dic">自定义动作</param>  event_id
    [Obsolete("Please use GA.Event instead")]
    public void GA_Event(string name, Dictionary<string, string> dic, int du)
    {
        // Builds a java.util.HashMap from the dictionary and passes it with the name and the extra
        // int; every error is swallowed without a log.
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject androidJavaMap = DicToMap(dic);
            jo.Call("GA_Event", new object[] { name, androidJavaMap, du });
        }
        catch (Exception){}
    }
    /// <summary>
    /// 统计打点自定义事件（次数计算）
    /// </summary>
    /// <param name="name">事件名字</param>
    /// <param name="dic">自定义动作</param>
    [Obsolete("Please use GA.Event instead")]
    public void GA_Event(string name, Dictionary<string, string> dic)
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject androidJavaMap = DicToMap(dic);
            jo.Call("GA_Event", new object[] { name, androidJavaMap });
        }
        catch (Exception){}
    }
    /// <summary>
    /// 统计打点自定义事件（次数计算）
    /// </summary>
    /// <param name="name"></param>
    [Obsolete("Please use GA.Event instead")]
    public void GA_Event(string name)
    {

        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("GA_Event", new object[] { name });
        }
        catch (Exception){}
    }
    //Dic转java 
    AndroidJavaObject DicToMap(Dictionary<string, string> dictionary)
    {
        AndroidJavaObject androidJavaMap;
        // A null dictionary yields null; otherwise each pair is put into a new HashMap, and the
        // previous value that put returns is ignored.
        if (dictionary == null)
        {
            return null;
        }
        else
        {
            androidJavaMap = new AndroidJavaObject("java.util.HashMap");
            foreach (var entry in dictionary)
            {
                androidJavaMap.Call<string>("put", new object[] { entry.Key, entry.Value });
            }
            return androidJavaMap;
        }
    }
    #endregion
    /*==========================================逻辑方法===============================================*/
    #region  逻辑方法
    /// <summary>
    /// 监控按钮点击
    /// </summary>
    /// <returns></returns>
    public bool ClickBack()
    {
        // Both branches test the same key, so Escape returns true on any platform; the platform
        // check only decides which branch answers.
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
            return true;
        }
        else if (Input.GetKeyDown(KeyCode.Escape))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 是否为中文
    /// </summary>
    /// <returns></returns>
    public bool IsTranslate()
    {
        // True for simplified, traditional or generic Chinese, which selects the CN rating texts.
        return Application.systemLanguage == SystemLanguage.ChineseSimplified ||
        Application.systemLanguage == SystemLanguage.Chinese ||
        Application.systemLanguage == SystemLanguage.ChineseTraditional;
    }
    /// <summary>
    /// 监控网络连接状态
    /// </summary>
    /// <returns></returns>
    public bool IsNetworking()
    {
        //运营3G/4G网络
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            Debug.Log("当前为运行商网络（2g、3g、4g）");
            return true;
        }
        //局域网络(WIFI)
        else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            return true;
        }
        //无网络
        else if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            // With no network the activity's tostAd method shows a fixed message; this Java call
            // has no try, so a failure propagates to the caller.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("tostAd", new object[] { "网络连接错误，请检查网络后重试" });

            Debug.Log("没有连接网络");
            return false;
        }
        // Any other reachability value is treated as offline, without a message.
        return false;
    }

    /// <summary>
    /// 时间
    /// </summary>
    /// <returns></returns>
    public string ShowTime()
    {
        // Formats the timing seconds as mm:ss, padding single digits: 125 gives "02:05" and 600
        // gives "10:00". Minutes above 99 print three digits.
        var min = timing / 60;
        var s = timing % 60;
        string str_min = min >= 10 ? min.ToString() : ("0" + min);
        string str_s = s >= 10 ? s.ToString() : ("0" + s);
        return str_min + ":" + str_s;
    }
    public bool JudgeTimeRange()
    {
        int hour = System.DateTime.Now.Hour; //获取系统时间
        try
        {
            // TIME_RANGE holds hour ranges separated by '|', each written start-end with both ends
            // inclusive. For "8-12|18-22", hour 12 matches the first range and hour 13 matches
            // neither. The default "0-24" matches every hour, and a malformed part reached before
            // a match makes the result false.
            string[] times = TIME_RANGE.Split('|');
            for (int i = 0; i < times.Length; i++)
            {
                string[] range = times[i].Split('-');
                int startTime = int.Parse(range[0]);
                int endTime = int.Parse(range[1]);

                if ((hour - startTime) >= 0 && (hour - endTime) <= 0)
                {
                    return true;
                }
            }

        }
        catch (Exception e)
        {
            return false;
        }

        return false;

    }


    /// <summary>
    /// 刷新计时器中的计时时间
    /// </summary>
    public void Update_ThreeMinutes()
    {
        // Needs a per-frame caller, since it advances only by Time.deltaTime: frame times add up
        // until a full second, then one second comes off timing and the accumulator resets. At
        // zero the countdown stops and timing goes back to starttime.
        if (if_timing)
        {
            if (timing > 0)
            {

                if (nexttime >= 1)
                {
                    timing--;
                    nexttime = 0;
                }
                else
                {
                    nexttime += Time.deltaTime;
                }

            }
            else
            {
                if_timing = false;
                timing = starttime;

            }

        }
    }
    public void Pro_InterstitialAdShow(string ret = null , string ran=null ,string sel = null ,AndroidSDKGameEvent<bool> initeAd = null)
    {


        // Defaults come from the random and adShowProbability fields. With ret null, random is
        // pushed to the activity and the interstitial is requested without a roll. With ret "0"
        // the defaults are used for the roll and nothing is pushed; any other ret lets sel and ran
        // override them and pushes ran before rolling. CAll_ShowInterstitialAd still applies the
        // INTERSTITIAL switch.
        float ranValue = random;
        float selValue = adShowProbability;
        if (ret != null) 
        {
            if (!ret.Equals("0"))
            {
                if(sel != null)
                {
                    selValue = float.Parse(sel);
                }
                if (ran != null)
                {
                    ranValue = float.Parse(ran);
                }
                AndroidStudioSetRandom(ranValue);
            }
            // Range(1, 100) on ints yields 1..99, so the roll is 0.01..0.99. The ad shows only
            // when the roll is at least selValue. A higher selValue therefore means fewer ads: 0.2
            // shows about 80% of the time, and 1.0 or more never shows.
            if (UnityEngine.Random.Range(1, 100) * 0.01 >= selValue)
            {
                CAll_ShowInterstitialAd(initeAd);
            }
        }
        else { 
            AndroidStudioSetRandom(ranValue);
            CAll_ShowInterstitialAd(initeAd);
        }
        

    }
    /// <summary>
    /// 设置安卓概率
    /// </summary>
    public void AndroidStudioSetRandom(float probability)
    {
        // No try here, so an exception from the Java call reaches the caller of
        // Pro_InterstitialAdShow.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("setRandom", new object[] { probability });
    }
    bool banner_succ = false;
    public void BannerSuccessShow(string str)
    {
        // Once "1" arrives, Update_BannerIsShow stops re-requesting banners; any other value lets
        // the countdown resume.
        banner_succ = "1".Equals(str);
    }
    public void Update_BannerIsShow()
    {
        // Banners are scheduled only while Global.CurrentUI is "GameUI".
        if(Global.CurrentUI != "GameUI")
        {
            return;
        }
        try
        {
            if (Is_One)               //是否第一次显示广告
            {
                // The first call sets a one-second countdown, so the first banner request comes
                // about a second into GameUI instead of after a full interval.
                bannertime = 1;//第一次立马显示
                Is_One = false;
            }
            if (!banner_succ)//广告没探测到
            {
                Debug.Log(bannertime);
                if (bannertime <= 0)//时间到广告显示
                {
                    // The interval restarts from bannerTime parsed as whole seconds: "10" gives
                    // ten seconds, while text like "7.5" throws and is logged by the catch below.
                    bannertime = int.Parse(bannerTime);
                    Instance.CAll_ShowBannerAd();
                }
                else//时间不到过时间
                {
                    bannertime -= Time.deltaTime;
                }
            }

        }
        catch (Exception e)
        {
            Debug.LogError("实时更新横幅广告加载错误");
        }
    }
    /// <summary>
    /// Seconds left before the next banner request; it counts down only while no banner has
    /// reported success.
    /// </summary>
    float bannertime;
    /// <summary>
    /// When true, the next Update_BannerIsShow call in GameUI shortens the countdown to one second
    /// and clears this flag.
    /// </summary>
    public bool Is_One;
    /// <summary>
    /// Session counter that InterstitialIfShow tests against InterstitialNumber; this class only
    /// reads it.
    /// </summary>
    public static int TheGameSession;
    /// <summary>
    /// 插屏广告显示判断
    /// </summary>
    /// <returns></returns>
    public bool InterstitialIfShow()
    {
        int parsed;
        // InterstitialNumber is parsed again on each call, so a new online value takes effect at
        // once.
        int interval = int.TryParse(InterstitialNumber, out parsed) ? parsed : -1;
        if (interval < 0)
        {
            return false;
        }
        if (interval == 0)
        {
            return true;
        }
        // With N = interval, an interstitial shows on every (N+1)th session counter value. For
        // example, N = 2 shows when TheGameSession is 0, 3, 6 and so on. A negative value or text
        // that will not parse means never, and 0 means always.
        if (TheGameSession % (interval + 1) == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 比较版本与最新版本
    /// </summary>
    /// <param name="version"></param>
    /// <returns></returns>
    [Obsolete("It's no use!Please")]
    public bool JudgeVersion(string version)
    {
        // A version with exactly two dot-separated parts returns true without comparing. Otherwise
        // parts are compared in order, and the first app part that is less than or equal to the
        // given one returns false; "1.2.3" against "1.5.0" stops at 1 <= 1.
        string[] appversion = Application.version.Split('.');
        string[] thisversion = version.Split('.');
        if ((thisversion.Length) != 2)
        {
            for (int i = 0; i < appversion.Length; i++)
            {
                if (int.Parse(appversion[i]) <= int.Parse(thisversion[i]))            //App的版本比下发版本新或一致  不强制更新
                {
                    return false;
                }
            }
        }
        return true;
    }
    /// <summary>
    /// 刷新每10秒请求一次广告
    /// </summary>
    void UpdateInitVideoAd()
    {
        // Needs a per-frame caller. While no video is loaded, videoTime counts down and, once
        // below zero, is reset to videoTimeLimit (10 seconds) with a load request, so requests
        // repeat about every ten seconds until VideoInitSucc reports success. Starting from 0, the
        // first request goes out on the second call.
        if (!videoLoadAd)
        {
            if (videoTime < 0)
            {
                videoTime = videoTimeLimit;
                Call_InitVideoAd();
            }
            else
            {
                videoTime -= Time.deltaTime;

            }
        }
    }
    public void InterstitialAd_Tips(string str)
    {
        // "1" shows TOASTTEXT, which the ToastText parameter can replace; any other value shows a
        // fixed retry message.
        if (str.Equals("1"))
        {
            ShowToast(TOASTTEXT);
        }
        else
        {
            ShowToast("稍后再试!");
        }
    }

    #endregion


    /// <summary>
    /// Countdown used by UpdateInitVideoAd; starting at 0 sends the first load request almost at
    /// once.
    /// </summary>
    float videoTime = 0;

    /// <summary>
    /// Lets callers check before offering a rewarded video, since CAll_ShowVideoAd answers false at
    /// once when nothing is loaded.
    /// </summary>
    public bool IsVideoLoadAd()
    {
        return videoLoadAd;
    }




}
