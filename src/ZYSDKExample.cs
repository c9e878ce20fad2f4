/*
 * Drives a ZYTools component from a scene. Awake initialises it and subscribes four handlers that
 * write status text to outputText, and OnDestroy removes the same four. Public parameterless
 * methods forward button clicks to ZYTools calls. zyTools and outputText must be assigned in the
 * inspector, or the first access throws NullReferenceException.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZYSDKExample : MonoBehaviour
{
    public ZYTools zyTools;
    public string zyKey;
    public string appId;
    public Text outputText; // 显示在Canvas上的Text组件

    private void Awake()
    {
        //指定渠道 iOS 或 maosha
        zyTools.Init(zyKey, "iOS", appId);
        zyTools.InitAdsdk();

        //注册委托
        zyTools.kOnGetParamBack += OnGetParamSuccess;
        zyTools.kOnRateBlock += OnRateSuccess;
        zyTools.kOnBigPicClose += OnBigPicAdClose;
        zyTools.kOnGetParamError += OnGetParamError;
    }

    /// <summary>
    /// Removes the same four handlers added in Awake. ZYTools then no longer holds references to
    /// this destroyed component and will not call it.
    /// </summary>
    private void OnDestroy()
    {
        //注销委托
        zyTools.kOnGetParamBack -= OnGetParamSuccess;
        zyTools.kOnRateBlock -= OnRateSuccess;
        zyTools.kOnBigPicClose -= OnBigPicAdClose;
        zyTools.kOnGetParamError -= OnGetParamError;
    }

    /// <summary>
    /// Shows a fixed message on screen and sends the detailed error text only to the console log.
    /// </summary>
    private void OnGetParamError(string errorMessage)
    {

        // 显示提示文字
        outputText.text = "在线参数错误";
        Debug.Log("在线参数错误：" + errorMessage);
    }
    private void OnGetParamSuccess(string msg)
    {

        // 显示提示文字
        outputText.text = "初始化成功";
        Debug.Log("在线参数：" + msg);
    }

    /// <summary>
    /// 评论成功
    /// </summary>
    private void OnRateSuccess()
    {

        // 显示提示文字
        outputText.text = "评论成功";
    }
    /// <summary>
    /// Runs when ZYTools raises kOnBigPicClose, which Awake subscribed it to.
    /// </summary>
    private void OnBigPicAdClose()
    {

        // 显示提示文字
        outputText.text = "开屏广告已关闭";
    }

    /// <summary>
    /// 显示开屏
    /// </summary>
    public void OnZYSDKShowBigPicButtonClicked()
    {
        // Public and parameterless like the other click handlers here, so it can be bound to a UI
        // Button's OnClick in the inspector.
        zyTools.ShowBigPic();
    }
    /// <summary>
    /// 显示右上角Banner
    /// </summary>
    public void OnZYSDKShowTriangleAdButtonClicked()
    {
        zyTools.ShowAdTriangle();
    }
    /// <summary>
    /// 隐藏右上角Banner
    /// </summary>
    public void OnZYSDKHideTriangleAdButtonClicked()
    {
        zyTools.HideAdTriangle();
    }
    /// <summary>
    /// 显示右上角红点
    /// </summary>
    public void OnZYSDKShowCircleAdButtonClicked()
    {
        zyTools.ShowAdCircle();
    }
    /// <summary>
    /// 隐藏右上角红点
    /// </summary>
    public void OnZYSDKHideCircleAdButtonClicked()
    {
        zyTools.HideAdCircle();
    }
    /// <summary>
    /// 跳转神评区
    /// </summary>
    public void OnZYSDKReviewPortButtonClicked()
    {
        zyTools.ReviewPort();
    }

    /// <summary>
    /// 评论
    /// </summary>
    public void OnZYSDKRateButtonClicked()
    {
        // Arguments go in parameter order: title, message, confirm button, decline button, then
        // the text for a successful rating.
        zyTools.RateWithTip("玩的开心吗？", "良心游戏不容易，给个好评暖暖心？", "好嘞！", "不去！", "评论成功！");
    }

    /// <summary>
    /// 复查状态接口
    /// </summary>
    public void OnZYSDKCheckSecondReviewButtonClicked()
    {
        // 复查状态接口
        zyTools.CheckSecondReviewStatus(delegate (bool isReviewStatus) {
            // With ZYTools as shown, CheckSecondReviewStatus calls this delegate synchronously
            // with false. The text therefore becomes the not-in-review message before the button
            // handler returns.
            if (isReviewStatus)
            {
                outputText.text = "当前处于复查状态";
            }
            else
            {
                outputText.text = "当前不处于复查状态";
            }
        });
    }

}
