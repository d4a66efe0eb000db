/*
 * Wraps the game's calls to Java methods on the current Android activity: banners, interstitials,
 * the exit prompt and the store rating page. Init must run first; on Android it fetches the
 * activity that every later call is made on. Off Android every call does nothing, and HasBanner
 * and HasInterstitial return false.
 */
using UnityEngine;

/// <summary>
/// 海外版SDK：广告与评价经 Android 桥调用 Java 层
/// </summary>
public class AlneNorSdk
{
    public const int TOP = 48;

    public const string PAGE_MAIN = "main";
    public const string PAGE_SUCCESS = "success";
    public const string PAGE_FAIL = "failed";
    /// <summary>
    /// 从后台切回游戏时的插屏
    /// </summary>
    public const string PAGE_SWITCHIN = "switchin";
    public const string PAGE_CLUBINFO = "clubinfo";
    public const string PAGE_DOUBLE = "double";

    protected AndroidJavaObject _aJavaObject;

    /// <summary>
    /// If the activity could not be fetched, a call on Android only logs an error and returns.
    /// </summary>
    private void CallMethod(string name, params object[] agrus)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (_aJavaObject == null)
            {
                Debug.LogError("android java object is null, current platform : " + Application.platform);
                return;
            }

            // The method name and arguments are passed to the Java side as given; the log line is
            // written after the call.
            _aJavaObject.Call(name, agrus);
            Debug.Log("Call java method : " + name + " , agrus : " + string.Join(",", agrus));
        }
    }

    //有返回值
    private T CallMethod<T>(string name, params object[] agrus)
    {
        // default(T) is what off-Android callers get, so a bool result is false.
        if (Application.platform != RuntimePlatform.Android)
        {
            return default(T);
        }

        if (_aJavaObject == null)
        {
            Debug.LogError("android java object is null, current platform : " + Application.platform);
            return default(T);
        }

        Debug.Log("Call java method : " + name + " , agrus : " + string.Join(",", agrus));

        return _aJavaObject.Call<T>(name, agrus);
    }

    public void Init()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // UnityPlayer's static currentActivity is the Java object that both CallMethod
            // overloads call into.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            _aJavaObject = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (_aJavaObject == null)
            {
                Debug.LogError("Can not fetch the android java object");
            }
        }
    }

    public bool HasBanner()
    {
        return CallMethod<bool>("hasBanner");
    }

    public void ShowBanner(int anchor, string pageType)
    {
        CallMethod("showBanner", anchor, pageType);
    }

    public void HideBanner()
    {
        CallMethod("hideBanner");
    }

    public bool HasInterstitial(string pageType)
    {
        return CallMethod<bool>("hasInterstitial", pageType);
    }

    public void ShowInterstitial(string pageType, int customVal)
    {
        CallMethod("showInterstitial", pageType, customVal);
    }

    public void ShowExit()
    {
        CallMethod("showExit");
    }

    public void ShowGoogleEvaluatePage()
    {
        CallMethod("showGoogleEvaluatePage");
    }
}
