/*
 * Lazily created singleton that owns the active ILorroFenSdk and relays ad, video and market
 * results back to game code. Each request method stores its callback in a single slot and then
 * calls the SDK. The Invoke methods fire whatever callback is currently in the matching slot. A
 * new request overwrites the previous callback, and callbacks are not cleared after they fire.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LorroFenSdkManager
{
    /// <summary>  
    /// 定义一个static变量来保存类的实例  
    /// </summary>  
    private static LorroFenSdkManager _instace = null;

    /// <summary>  
    /// 定义一个标识确保线程同步  
    /// </summary>  
    private static readonly object _lock = new object();


    /// <summary>
    /// Read by LorroFenSdk.CallMethod; false makes every Java call a no-op and makes the generic
    /// overload return default.
    /// </summary>
    public static bool ENABLE = true;

    ILorroFenSdk _curLorroFenSdk = null;

    private float _startTime;

    public static int CUSTOM_ADDMONEY_TYPE = 0;
    public static int CUSTOM_REVIVE_TYPE = 2;
    public static int CUSTOM_FREEBIKE_TYPE = 3;
    public static int CUSTOM_LUCKY_TYPE = 4;

    /// <summary>
    /// Custom values for interstitial requests. The success and fail handlers check
    /// INTERSECT_CUSTOM_EXIT and quit the application after running the callback.
    /// </summary>
    public static int INTERSECT_CUSTOM_EXIT = 1;
    public static int INTERSECT_CUSTOM_FIRST = 2;
    public static int INTERSECT_CUSTOM_STARTLEVEL = 3;
    public static int INTERSECT_CUSTOM_PAUSE = 4;
    public static int INTERSECT_CUSTOM_ENDLEVEL = 5;
    /// <summary>  
    /// 定义公有方法提供一个全局访问点,同时你也可以定义公有属性来提供全局访问点  
    /// </summary>  
    /// <returns></returns>  
    public static LorroFenSdkManager Instance
    {
        get
        {
            //如果类的实例不存在则创建，否则直接返回  
            if (_instace == null)
            {
                lock (_lock)
                {
                    if (_instace == null)
                    {
                        _instace = new LorroFenSdkManager();
                        _instace.Init();
                    }
                }
            }
            return _instace;
        }
    }

    public void Build()
    {
    }

    Dictionary<int, float> _mapIntesectTime = new Dictionary<int, float>();

    /// <summary>
    /// Creates the SDK and its Android bridge, then a DontDestroyOnLoad Global object carrying
    /// LorroFenSdkCallback, so the handlers survive scene changes.
    /// </summary>
    void Init()
    {
        _startTime = Time.time;
        _curLorroFenSdk = new LorroFenSdk();
        _curLorroFenSdk.Init();
        GameObject go = new GameObject("Global");

        GameObject.DontDestroyOnLoad(go);

        go.AddComponent<LorroFenSdkCallback>();
    }

    /// <summary>
    /// The setter swaps the SDK used by later requests without calling Init on the new one.
    /// </summary>
    public ILorroFenSdk CurLorroFenSdk
    {
        get
        {
            return _curLorroFenSdk;
        }
        set
        {
            _curLorroFenSdk = value;
        }
    }

 

    public void InvokeLorrofenSuccCallback(int customVal,int type = 0) {

        // type 1 reports a finished video and type 2 an interstitial click to ADEvent, tagged with
        // the pageType saved by the last PlayLorroFenVideo. Any other type reports nothing.
        if (type == 1)
        {
            _curLorroFenSdk.ADEvent(LorroFenSdk.AdType_VIDEO, evenType, LorroFenSdk.AD_FINISH);
        }
        else if (type == 2)
        {
            _curLorroFenSdk.ADEvent(LorroFenSdk.AdType_INTERSTITIAL, evenType, LorroFenSdk.AD_CLICK);
        }

        Debug.Log("sdklog----------InvokeLorrofenSuccCallback");
        if (_lorrofenSuccCallback != null)
        {
            _lorrofenSuccCallback(customVal);
        }

        if (customVal == INTERSECT_CUSTOM_EXIT)
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// Stays empty until PlayLorroFenVideo stores its pageType.
    /// </summary>
    string evenType = string.Empty;

    public void InvokeYunbufailCallback( int customVal)
    {

    
        if (_yunbufaidCallback != null)
        {
            _yunbufaidCallback(customVal);
        }

        if (customVal == INTERSECT_CUSTOM_EXIT)
        {
            Application.Quit();
        }
    }
    public void InvokeVedioCallback(int customVal)
    {
        if (_onCallback != null)
        {
            _onCallback(customVal);
        }
    }

    public void InvokeIntersectCallback(int customVal)
    {
        if (_onIntersectCallback != null)
        {
            _onIntersectCallback(customVal);
        }
    }
    public void InvokeMarketCallback(string productID)
    {

        if (_onMarketCallback != null)
        {
            _onMarketCallback(productID);
        }
    }
    Action<int> _onCallback = null;

    Action<int> _onIntersectCallback = null;

    Action<string> _onMarketCallback = null;

    Action<int> _lorrofenSuccCallback = null;
    Action<int> _yunbufaidCallback = null;


    public void PlayVideo(int customVal, Action<int> onFinish)
    {
        // Only the newest onFinish is kept, and the page type is always PAGE_MAIN.
        _onCallback = onFinish;
        _curLorroFenSdk.ShowVideo(customVal, LorroFenSdk.PAGE_MAIN);
    }
    public void GotoMarket(Action<string> onFinish)
    {
        _onMarketCallback = onFinish;
        _curLorroFenSdk.GotoMarket();
    }

    public void PlayLorroFenVideo(int customVal, string pageType, Action<int> succ, Action<int> fail)
    {
        // Stores the success and fail handlers, plus the page type that InvokeLorrofenSuccCallback
        // later passes to ADEvent.
        _lorrofenSuccCallback = succ;
        _yunbufaidCallback = fail;
        evenType = pageType;
        _curLorroFenSdk.ShowVideo(customVal, pageType);
    }

    public void ShowInterstitial(string pageType, bool state, Action<int> onFinish)
    {
        _onIntersectCallback = onFinish;
        _curLorroFenSdk.ShowInterstitial(pageType, state);
    }
}
