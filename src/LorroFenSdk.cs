/*
 * Implements ILorroFenSdk as a thin bridge to the Android side, and holds shared constants for
 * page names, ad types, ad events and switch keys. Init fetches the current Unity activity as a
 * Java object. CallMethod forwards named method calls to that object only when
 * LorroFenSdkManager.ENABLE is set and the game runs on Android. Nearly every interface method has
 * an empty body or returns a fixed value, so ad, payment, analytics and market calls have no
 * effect here. ShowBanner is virtual, so a subclass can replace that one.
 */
using System.Collections.Generic;
using UnityEngine;

public class LorroFenSdk : ILorroFenSdk
{
    public const int TOP = 48;
    public const int BOTTOM = 80;

    /// <summary>
    /// Page names passed as the pageType argument, for example PAGE_MAIN in
    /// LorroFenSdkManager.PlayVideo.
    /// </summary>
    public const string PAGE_HOME = "home";
    public const string PAGE_MAIN = "main";
    public const string PAGE_PAUSE = "pause";
    public const string PAGE_EXIT = "exit";
    public const string PAGE_LEVEL = "level";
    public const string PAGE_SUCCESS = "success";
    public const string PAGE_FAIL = "failed";
    public const string PAGE_GIFT = "gift";
    public const string PAGE_NOACTION = "noaction";
    public const string PAGE_LOADING = "loading";
    public const string PAGE_OVERSEA = "oversea";
    public const string PAGE_END = "end";
    public const string PAGE_FREE = "free";
    /// <summary>
    /// 插屏原生归类在switchin，该页面的效果受控制器动态控制是否使用原生图，使用场景，主页之间的跳转，
    /// </summary>
    public const string PAGE_SWITCHIN = "switchin";
    public const string PAGE_PAY = "pay";
    public const string PAGE_SPLASH = "splash";

    // 广告类型
    public const int AdType_SPLASH = 1;
    /// <summary>
    /// Ad type codes 1 to 5; LorroFenSdkManager passes AdType_VIDEO and AdType_INTERSTITIAL to
    /// ADEvent.
    /// </summary>
    public const int AdType_BANNER = 2;
    public const int AdType_INTERSTITIAL = 3;
    public const int AdType_NATIVE = 4;
    public const int AdType_VIDEO = 5;

    // 广告事件
    public const int AD_REQUEST = 1; // 请求
    /// <summary>
    /// Ad event codes; LorroFenSdkManager reports AD_FINISH for a finished video and AD_CLICK for
    /// an interstitial.
    /// </summary>
    public const int AD_ERROR = 2; // 错误
    public const int AD_READY = 3; // 准备
    public const int AD_SHOW = 4; // 显示
    public const int AD_CLOSE = 5; // 关闭 
    public const int AD_CLICK = 6; // 点击
    public const int AD_FINISH = 7; // 完成

    // 切换器控制
    public const string SWICHTYPE_SHOW_LOGIN = "showLogin";//是否开启登陆签到入口
    public const string SWICHTYPE_SHOW_GET = "showBuy";//是否开启获取道具入口
    public const string SWICHTYPE_SHOW_ENTRANCE = "showMarket";//是否开启微信公众号、发现好游戏图标和去各大平台评论入口
    /// <summary>
    /// Switch keys for CanShowSwich, which returns false for every key in this class.
    /// </summary>
    public const string SWICHTYPE_INVOKE_INTERSTITIAL = "invokeInterstitial";
    public const string SWICHTYPE_KEFU = "kefu";//客服弹窗：true有金币按钮需要客服  false没有金币按钮不需要客服
    public const string SWICHTYPE_REMOVEAD = "removead"; //移除广告
    public const string SWICHTYPE_WECHAT = "wechat";// 允许兑换码弹窗 true允许 false不允许
    public const string SWITCHTYPE_PAY = "pay_estimate";//测试时构建是否关闭充值
    public const string SWITCHTYPE_INCENTIVE_AD = "incentive_ad";//视频广告提示


    public const string WE_CHAT_URL = "http://jump.example/WeChat/?k=YOUR_KEY&i=YOUR_APP_ID";
    public const string QQ_SERVICE = "1000000001";

    public const string PHONE_NUMBER_SHOW = "0000-12345678";
    public const string PHONE_NUMBER_SERVICE = "000012345678";
    public const string EMAIL = "support@mail.example";

    public const string EVENTID_LOGINNUM = "LoginNum";
    public const string EVENTID_RANKNUM = "RankNum";

    /// <summary>
    /// Init sets this to the Unity activity on Android, and it stays null elsewhere. While it is
    /// null on Android, both CallMethod overloads log an error and do nothing.
    /// </summary>
    protected AndroidJavaObject _aJavaObject;

    public bool enable { get; set; }

    public LorroFenSdk()
    {

    }

    /// <summary>
    /// Returns without effect when ENABLE is off or the platform is not Android. With no arguments,
    /// the Java method is called without parameters; otherwise the array supplies the Java
    /// arguments.
    /// </summary>
    public void CallMethod(string name, params object[] agrus)
    {
        if (!LorroFenSdkManager.ENABLE)
        {
            return;
        }

        if (Application.platform == RuntimePlatform.Android)
        {
            if (_aJavaObject == null)
            {
                Debug.LogError("android java object is null, current platform : " + Application.platform);
                return;
            }

            if (agrus.Length > 0)
            {
                _aJavaObject.Call(name, agrus);
            }
            else
            {
                _aJavaObject.Call(name);
            }
            Debug.Log("Call java method : " + name + " , agrus : " + agrus);
        }
    }

    //有返回值
    public T CallMethod<T>(string name, params object[] agrus)
    {
        // Runs the same checks as the void overload, but every early exit returns default(T), such
        // as 0, false or null. Unlike that overload, this one always passes agrus to Call, even
        // when it is empty.
        if (!LorroFenSdkManager.ENABLE)
        {
            return default(T);
        }

        if (Application.platform != RuntimePlatform.Android)
        {
            return default(T);
        }

        if (_aJavaObject == null)
        {
            Debug.LogError("android java object is null, current platform : " + Application.platform);
            return default(T);
        }

        Debug.Log("Call java method : " + name + " , agrus : " + agrus);

        return _aJavaObject.Call<T>(name, agrus);
    }

    public void Init()
    {
        // Looks up UnityPlayer.currentActivity. Off Android it returns and _aJavaObject stays
        // null, which the CallMethod overloads never touch because they check the platform first.
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            _aJavaObject = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (_aJavaObject == null)
            {
                Debug.LogError("Can not fetch the android java object");
            }
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// The payment, ad and analytics members from here on have empty bodies or fixed results. A
    /// different ILorroFenSdk can be installed through LorroFenSdkManager.CurLorroFenSdk.
    /// </summary>
    public void CheckPay()
    {
    }

    public void CloseAd(int adType)
    {
    }

    public void CloseAllAd()
    {
    }


    public void Pay(string productid, string productname, string productdesc, int price)
    {
    }
    public void UseRedemptionCode(string redemptionCode)
    {
    }
    public void ShowInterstitial()
    {
    }

    public void ShowInterstitial(string pageType, bool state)
    {
    }

    public void ShowSpecialInterstitial(bool isShowBefore, string pageType, int adType, int customVal)
    {
    }

    /// <summary>
    /// Virtual so a subclass can supply banner display; the base does nothing.
    /// </summary>
    public virtual void ShowBanner(int anchor, string pageType)
    {

      
    }
  
    public void HideBanner()
    {
    }

    public bool HasBanner(string pageType)
    {
        return false;
    }

    public void ShowVideo(int customVal, string pageType)
    {
    }

    /// <summary>
    /// Reports a video as available for any page. The other Has queries in this class all return
    /// false.
    /// </summary>
    public bool HasVideo(string pageType)
    {
        return true;
    }

    public void ShowMore(string pageType)
    {
    }

    public bool HasMore(string pageType)
    {
        return false;
    }

    public bool IsTestEvn()
    {
        return false;
    }

    public void ShowNative(int width, int height, int x, int y, string pageType)
    {
    }

    public bool HasNative(string pageType)
    {
        return false;
    }

    public void HideNative()
    {
    }
    public bool HasInterstitialGift(string pageType)
    {
        return false;
    }
    public void ShowGift(string pageType,int customVal)
    {
    }
    public bool CheckCtrl(string key)
    {
        return false;
    }
    public bool HasInterstitial(string pageType)
    {
        return false;
    }

    public void TrackEvent(string key)
    {
    }

    public void ShowExit()
    {
    }

    public void ShowExit(bool state)
    {
    }
    public bool CanShowMarket()
    {
        return false;
    }
    public void GotoMarket()
    {

    }


    public void SetNotificationText(string title, string longTimePass, string oneDayPass)
    {
    }

    public void SetLevel(int level)
    {
    }
    public string GetChannelName()
    {
        return "";
    }

    public void ADEvent(int adType, string eventType, int adEvent)
    {
    }

    // 关卡开启
    public void StartLevel(string level)
    {
    }

    // 关卡失败
    public void FailLevel(string level)
    {
    }

    // 关卡完成
    public void FinishLevel(string level)
    {
    }
    /**玩家当前等级*/
    public void OnPlayerLevel(int level)
    {
    }

    /**
  * 虚拟币 ：金币 ...
  * @param coin （虚拟币数量，非负double数字）
  * @param trigger 获得虚拟币的触发点
  */
    public void Bonus(double coin, int trigger)
    {
    }

    /**
  *  物品 ：教练 ，专属券，技能，机会卡等
  * @param string id 物品ID
  * @param int nunber 物品数量
  * @param double price 单价
  * @param trigger  系统赠送触发点       
  */
    public void Bonus(string id, int number, double price, int trigger)
    {
    }

    /**
  * 购买物品(游戏中玩家花费虚拟币购买道具或服务的行为)
  * @param id 物品ID
  * @param number 物品数量
  * @param price 单价
  */
    public void Buy(string id, int number, double price)
    {
    }
    /**
  * 使用物品 (游戏中玩家消耗游戏中物品的行为)
  * @param id 物品ID
  * @param number 物品数量
  * @param price 单价
  */
    public void Use(string id, int number, double price)
    {
    }

    /**
  * 通过eventId对某个事件进行统计
  * @param eventId  事件Id
  */
    public void OnEvent(string eventId)
    {
    }

    /**
  * 通过eventId对某个事件进行统计（<字符串，字符串>类型存储的事件属性）
  * 
  * @param eventId  事件Id
  * @param dic 属性值
  */
    public void OnEvent(string eventId, Dictionary<string, string> dic)
    {
    }

    /**
  * 通过eventId对某个事件进行统计(支持实时数据的展示<字符串，字符串>类型存储的事件属性）
  * 
  * @param eventId  事件Id
  * @param dic 属性值
  * @param value 参数类型为int，这次事件的特殊参数，如时长为xx秒，下载数量为xx个等
  */
    public void OnEventValue(string eventId, Dictionary<string, string> dic, int value)
    {
    }

    /// <summary>
    /// Builds a java.util.HashMap from dic by calling put through raw JNI, with the method id
    /// looked up once by its signature. Each key and value is wrapped in a java.lang.String, and
    /// the using blocks release the C# wrappers right after their put. The args array is reused for
    /// every entry. An empty dictionary gives an empty map, a null one throws at the foreach, and
    /// the caller must dispose the returned map.
    /// </summary>
    static AndroidJavaObject ToJavaHashMap(Dictionary<string, string> dic)
    {
        AndroidJavaObject map = new AndroidJavaObject("java.util.HashMap");
        // The signature says put takes two Objects and returns an Object, matching Map.put.
        System.IntPtr methodPut = AndroidJNIHelper.GetMethodID(map.GetRawClass(), "put", "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;");
        object[] args = new object[2];
        foreach (KeyValuePair<string, string> kv in dic)
        {
            using (AndroidJavaObject k = new AndroidJavaObject("java.lang.String", kv.Key))
            {
                using (AndroidJavaObject v = new AndroidJavaObject("java.lang.String", kv.Value))
                {
                    args[0] = k;
                    args[1] = v;
                    // CreateJNIArgArray turns the two wrappers into JNI arguments for this single
                    // call.
                    AndroidJNI.CallObjectMethod(map.GetRawObject(),
                        methodPut, AndroidJNIHelper.CreateJNIArgArray(args));
                }
            }
        }
        return map;
    }

    public bool CanShowSwich(string swichType)
    {
        return false;
    }
    public bool ShowAdTip()
    {
        return false;
    }

    public void CallPhone(string number)
    {


    }

    public void OpenEmail()
    {
    }
    public bool SkipQQ(string number)
    {
        return false;
    }

    public bool IncludeAd()
    {
        return false;
    }
}
