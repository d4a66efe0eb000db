/*
 * Gives the game one persistent, lazily created singleton that forwards ad, video, purchase, exit,
 * contact, switch and level-analytics calls to the LorroFen SDK layer. Most calls go to
 * LorroFenSdkManager.Instance.CurLorroFenSdk. Interstitials, videos and the market jump go through
 * LorroFenSdkManager itself, so their callbacks are handled there. Only banners and interstitials
 * check IsVip. Purchases are passed straight to the SDK's Pay with caller-supplied details, and
 * nothing is registered locally.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class LorroFenAdManager : MonoBehaviour
{
    private static LorroFenAdManager _instace;
    private static readonly object _lock = new object();

    public static LorroFenAdManager Instance
    {
        get
        {
            if (_instace == null)
            {
                lock (_lock)
                {
                    GameObject go = new GameObject("(SingleTon)LorroFenAdManager");
                    _instace = go.AddComponent<LorroFenAdManager>();
                    DontDestroyOnLoad(go);
                }
            }
            return _instace;
        }
    }

    /// <summary> 显示游戏内Banner </summary>
    public void ShowBanner(int anchor, string pageType)
    {
        // Only the VIP flag is checked here, with no separate no-ads flag.
        if (SaveDataManager.Instance.IsVip)
            return;

        if (LorroFenSdkManager.Instance.CurLorroFenSdk.HasBanner(pageType))
        {
            LorroFenSdkManager.Instance.CurLorroFenSdk.ShowBanner(anchor, pageType);
        }
    }

    /// <summary> 显示游戏内插屏 </summary>
    public void ShowInterstitial(string PageTypes,bool state=false, Action<int> onFinish = null)
    {
        // When this returns early, or the SDK reports no interstitial, onFinish is never invoked.
        if (SaveDataManager.Instance.IsVip)
            return;
        if (LorroFenSdkManager.Instance.CurLorroFenSdk.HasInterstitial(PageTypes))
        {
            // Availability is asked of the current SDK, but the show goes through the manager so
            // state and onFinish can be handled there.
            LorroFenSdkManager.Instance.ShowInterstitial(PageTypes,state,onFinish);
        }
    }

    /// <summary> 发起内购 </summary> 
    public void InPurchasing(string productid,string productname,string productdesc,int price)
    {
        // The price is passed as an int. No result is returned here, so the outcome must come back
        // through the SDK.
        LorroFenSdkManager.Instance.CurLorroFenSdk.Pay(productid, productname, productdesc, price);  
    }

    public bool HaveVideo(string pageType)
    {
        return LorroFenSdkManager.Instance.CurLorroFenSdk.HasVideo(pageType);
    }

    public void PlayLorroFenVideo(int customVal, string pageType, Action<int> succ, Action<int> fail)
    {
        // succ and fail are handed to the manager, which decides which one runs.
        LorroFenSdkManager.Instance.PlayLorroFenVideo(customVal, pageType, succ, fail);
    }

    public void ShowExit()
    {
        LorroFenSdkManager.Instance.CurLorroFenSdk.ShowExit();
    }
    public void ShowExit(bool state)
    {
        // Overload that forwards a flag to the SDK's exit call.
        LorroFenSdkManager.Instance.CurLorroFenSdk.ShowExit(state);
    }
    public void HideBanner()
    {
        LorroFenSdkManager.Instance.CurLorroFenSdk.HideBanner();
    }

    public bool IsShowAdTip()
    {
        return LorroFenSdkManager.Instance.CurLorroFenSdk.ShowAdTip();
    }

    /// <summary> 设置跳转市场完成后的回调 </summary>
    public void GoToMarket(Action<string> onFinish)
    {
        LorroFenSdkManager.Instance.GotoMarket(onFinish);
    }

    public void Redeem(string code)
    {
        LorroFenSdkManager.Instance.CurLorroFenSdk.UseRedemptionCode(code);
    }
    public void CallPhone(string number)
    {
        LorroFenSdkManager.Instance.CurLorroFenSdk.CallPhone(number);
    }
    /// <summary>发送邮件 </summary>
    public void OpenEmail()
    {
        LorroFenSdkManager.Instance.CurLorroFenSdk.OpenEmail();
    }
    public bool CanShowSwich(string swichType)
    {
        return LorroFenSdkManager.Instance.CurLorroFenSdk.CanShowSwich(swichType);
    }
    public bool SkipQQ(string number)
    {
        return LorroFenSdkManager.Instance.CurLorroFenSdk.SkipQQ(number);
    }
    public void GotoOfficialAccount()
    {
        // Opens a fixed external address through Unity's URL handler, without going through the
        // SDK.
        Application.OpenURL("http://jump.officialaccount.example/WeChat/?k=YOUR_ACCOUNT_KEY&i=YOUR_ACCOUNT_ID");
    }

    /// <summary> 是否进行了广告SDK的接入 </summary>
    public bool IncludeAd()
    {
        return LorroFenSdkManager.Instance.CurLorroFenSdk.IncludeAd();
    }
    public void OnEvent(string eventId)
    {
        LorroFenSdkManager.Instance.CurLorroFenSdk.OnEvent(eventId);
    }
    /// <summary>
    /// Level calls pass the caller's id to the SDK unchanged.
    /// </summary>
    public void FinishLevel(string id)
    {
        LorroFenSdkManager.Instance.CurLorroFenSdk.FinishLevel(id);
    }
    public void FailLevel(string id)
    {
        LorroFenSdkManager.Instance.CurLorroFenSdk.FailLevel(id);
    }
    public void StartLevel(string id)
    {
        LorroFenSdkManager.Instance.CurLorroFenSdk.StartLevel(id);
    }

}
