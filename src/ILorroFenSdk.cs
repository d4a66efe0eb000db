/// <summary>
/// 云补SDK接口：LorroFenSdkManager 与 LorroFenAdManager 通过它调用 LorroFenSdk
/// </summary>
public interface ILorroFenSdk
{
    void Init();
    /// <summary>
    /// adType and adEvent are plain ints, and their values are set by the implementation.
    /// </summary>
    void ADEvent(int adType, string eventType, int adEvent);
    /// <summary>
    /// The unit of price is not fixed by this interface.
    /// </summary>
    void Pay(string productid, string productname, string productdesc, int price);
    void UseRedemptionCode(string redemptionCode);
    void ShowInterstitial(string pageType, bool state);
    /// <summary>
    /// Each Has method takes the same pageType string as its Show counterpart, so a caller can
    /// check first.
    /// </summary>
    bool HasInterstitial(string pageType);
    void ShowBanner(int anchor, string pageType);
    bool HasBanner(string pageType);
    void HideBanner();
    void ShowVideo(int customVal, string pageType);
    bool HasVideo(string pageType);
    void ShowExit();
    /// <summary>
    /// Overload of ShowExit that also passes a state flag.
    /// </summary>
    void ShowExit(bool state);
    void GotoMarket();
    bool ShowAdTip();
    /// <summary>
    /// Returns whether the switch named by swichType allows showing.
    /// </summary>
    bool CanShowSwich(string swichType);
    void CallPhone(string number);
    void OpenEmail();
    bool SkipQQ(string number);
    bool IncludeAd();
    void OnEvent(string eventId);
    /// <summary>
    /// The StartLevel, FailLevel and FinishLevel calls each take the level as a string.
    /// </summary>
    void StartLevel(string level);
    void FailLevel(string level);
    void FinishLevel(string level);
}
