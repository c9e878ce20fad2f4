/*
 * Gives scene scripts one component for an SDK's callbacks and calls. Public delegate fields such
 * as kOnGetParamBack hold subscribers, and a private method named after each field invokes it only
 * when it is not null. Most public methods begin with an Application.isEditor check that returns
 * early. IsCanRate instead calls a static Java method through AndroidJavaClass outside the editor.
 * The review-status section keeps reviewStatusCallback behind a hand-written event whose accessors
 * update it with a compare-and-swap loop.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public delegate void AndroidSDKGameEvent();
public delegate void AndroidSDKGameEvent<T>(T obj);

/// <summary>
/// ZySDKTools
/// </summary>
public class ZYTools : MonoBehaviour
{
    public delegate void GetParamBackEvent(string msg);
    /// <summary>
    /// These are public fields, not events, so outside code can invoke or overwrite them as well as
    /// use += and -=. Assigning with = drops every earlier subscriber.
    /// </summary>
    public GetParamBackEvent kOnGetParamBack;
    public delegate void GetParamErrorEvent(string errorMsg);

    public GetParamErrorEvent kOnGetParamError;
    public delegate void GetAdGiftEvent(string msg);
    public GetAdGiftEvent kOnGetAdGift;
    public delegate void RateBlockEvent();
    public RateBlockEvent kOnRateBlock;
    /// <summary>
    /// kOnRateBlock, kOnRateTipOkBlock and kOnRateTipCancelBlock share the RateBlockEvent type but
    /// are separate lists, raised by RateBlock, RateTipOkBlock and RateTipCancelBlock.
    /// </summary>
    public RateBlockEvent kOnRateTipOkBlock;
    public RateBlockEvent kOnRateTipCancelBlock;
    public delegate void BigPicCloseEvent();
    public BigPicCloseEvent kOnBigPicClose;
    public delegate void BigPicOpenEvent();
    public BigPicOpenEvent kOnBigPicOpen;

    /// <summary>
    /// Invoking a null delegate throws NullReferenceException, so each raiser checks first. A
    /// multicast value calls its subscribers in the order they were added, and an exception in one
    /// stops the rest.
    /// </summary>
    private void GetParamBack(string msg)
    {
        if (kOnGetParamBack != null)
        {
            kOnGetParamBack(msg);
        }
    }

    private void GetParamError(string errorMsg)
    {
        if (kOnGetParamError != null)
        {
            kOnGetParamError(errorMsg);
        }
    }

    private void GetAdGift(string msg)
    {
        if (kOnGetAdGift != null)
        {
            kOnGetAdGift(msg);
        }
    }

    private void RateBlock()
    {
        if (kOnRateBlock != null)
        {
            kOnRateBlock();
        }
    }
    private void RateTipOkBlock()
    {
        if (kOnRateTipOkBlock != null)
        {
            kOnRateTipOkBlock();
        }
    }

    private void RateTipCancelBlock()
    {
        if (kOnRateTipCancelBlock != null)
        {
            kOnRateTipCancelBlock();
        }
    }

    private void BigPicOpen()
    {
        if (kOnBigPicOpen != null)
        {
            kOnBigPicOpen();
        }
    }
    private void BigPicClose()
    {
        if (kOnBigPicClose != null)
        {
            kOnBigPicClose();
        }
    }

    #region 复查状态接口

    public delegate void CheckSecondReviewStatusCallback(bool isReviewStatus);
    /// <summary>
    /// Holds the combined callbacks. Only the accessors below write it, and OnSecondReviewCallback
    /// reads it.
    /// </summary>
    private CheckSecondReviewStatusCallback reviewStatusCallback;

    /// <summary>
    /// Hand-written accessors that update reviewStatusCallback without taking a lock.
    /// </summary>
    private event CheckSecondReviewStatusCallback kCheckSecondReviewStatusCallback
    {

        add
        {

            CheckSecondReviewStatusCallback current = reviewStatusCallback;

            CheckSecondReviewStatusCallback snapshot;

            do
            {

                // Snapshot of the current list. If another thread changed reviewStatusCallback
                // meanwhile, the loop retries with the newer value.
                snapshot = current;

                // Delegate.Combine builds a new delegate and leaves snapshot untouched, which lets
                // the compare-and-swap publish it in one step. Combining with a null snapshot
                // yields value itself.
                CheckSecondReviewStatusCallback handler = (CheckSecondReviewStatusCallback)System.Delegate.Combine(snapshot, value);

                // Stores only if reviewStatusCallback still equals the snapshot. The loop's object
                // casts compare references, not invocation lists.
                current = System.Threading.Interlocked.CompareExchange(ref reviewStatusCallback, handler, snapshot);

            } while ((object)current != (object)snapshot);

        }

        // Delegate.Remove takes out the last occurrence of value's invocation list and returns the
        // list unchanged if value is absent. It returns null once the last handler is gone, and
        // the store uses the same retry loop as add.
        remove
        {

            CheckSecondReviewStatusCallback current = reviewStatusCallback;

            CheckSecondReviewStatusCallback snapshot;

            do
            {

                snapshot = current;

                CheckSecondReviewStatusCallback handler = (CheckSecondReviewStatusCallback)System.Delegate.Remove(snapshot, value);

                current = System.Threading.Interlocked.CompareExchange(ref reviewStatusCallback, handler, snapshot);

            } while ((object)current != (object)snapshot);

        }

    }

    /// <summary>
    /// bool.Parse accepts only "True" or "False" in any letter case, with surrounding whitespace.
    /// Other text throws FormatException and null throws ArgumentNullException, both before any
    /// callback runs. For example, "false" gives false.
    /// </summary>
    private void OnSecondReviewCallback(string isReviewStatusStr)
    {
        bool isReviewStatus = bool.Parse(isReviewStatusStr);
        if (null != reviewStatusCallback)
        {
            reviewStatusCallback(isReviewStatus);
        }
    }

    /// <summary>
    /// 查询复查状态
    /// </summary>
    public void CheckSecondReviewStatus(CheckSecondReviewStatusCallback callback)
    {
        // Both paths answer false synchronously and ignore a null callback. The callback is never
        // added to reviewStatusCallback.
        if (Application.isEditor)
        {
            if (callback != null)
            {
                callback(false);
            }
            return;
        }
        if (callback != null)
        {
            callback(false);
        }
    }
    #endregion


    public void ReviewPort()
    {
        if (Application.isEditor)
        {
            return;
        }

    }



    /// <summary>
    /// 初始化 若有渠道原生代码修改 修改方法体
    /// </summary>
    /// <param name="zyChannel">
    /// Android：UMENG_CHANNEL
    /// iOS ： default
    /// </param>
    /// 
    public void Init(string zykey,string zyChannel,string appId)
    {
        if (Application.isEditor)
        {
            return;
        }
    }
    public void InitAdsdk()
    {
        if (Application.isEditor)
        {
            return;
        }
    }
    //在线参数
    public string GetParamOf(string key)
    {
        if (Application.isEditor)
        {
            return string.Empty;
        }
        // Both branches return an empty string, whatever the key.
        return "";
    }

    public bool IsCanRate()
    {
        // Stays false in the editor, where the Java call is skipped.
        bool canRate = false;
        if (!Application.isEditor)
        {
            // The using block disposes the AndroidJavaClass, releasing its Java class reference
            // right after the one static call, whose boolean result becomes the return value.
            using (AndroidJavaClass jc = new AndroidJavaClass("com.zongyi.zysdk.unity.ZYSDKU3D"))
            {
                canRate = jc.CallStatic<bool>("IsCanRate");
            }
        }
        return canRate;
    }
    /// <summary>
    /// 玩家评论  先弹框说明
    /// </summary>
    /// <param name="title"></param>
    /// <param name="message"></param>
    /// <param name="yesButton"></param>
    /// <param name="noButton"></param>
    /// <param name="rateSuccessMessage"></param>
    public void RateWithTip(string title, string message, string yesButton, string noButton, string rateSuccessMessage)
    {
        if (Application.isEditor)
        {
            return;
        }
    }
    /// <summary>
    /// 玩家评论
    /// </summary>
    public void RateWithUrl( string rateSuccessMessage)
    {
        if (Application.isEditor)
        {
            return;
        }
    }
    /// <summary>
    /// 展示右上角红点
    /// </summary>
    public void ShowAdCircle()
    {
        if (Application.isEditor)
        {
            return;
        }
    }
    /// <summary>
    /// 關閉右上角红点
    /// </summary>
    public void HideAdCircle()
    {
        if (Application.isEditor)
        {
            return;
        }
    }
    /// <summary>
    /// 展示右上角Banner广告的方法
    /// </summary>
    public void ShowAdTriangle()
    {
        if (Application.isEditor)
        {
            return;
        }
    }
    /// <summary>
    /// 关闭右上角Banner广告的方法
    /// </summary>
    public void HideAdTriangle()
    {
        if (Application.isEditor)
        {
            return;
        }
    }
    /// <summary>
    /// 展示插屏
    /// </summary>
    public void ShowBigPic()
    {
        if (Application.isEditor)
        {
            return;
        }
    }
    /// <summary>
    /// Unity sends this message when the application gains or loses focus, and focus is true on
    /// gaining it.
    /// </summary>
    void OnApplicationFocus(bool focus)
    {
        if (Application.isEditor)
        {
            return;
        }
    }
}
