/*
 * Fronts the AlneNor ad SDK and in-app purchases through one lazily created singleton that
 * survives scene loads. The first time Instance builds the object, it turns each row of the
 * pay-product table into a consumable IAPItem and passes the list to IAPManager. Banner and
 * interstitial requests are skipped for VIP players and for players who own the super package or
 * removed ads. A purchase is started by table Id, and the matching row's GoodsType decides what is
 * granted on success. Returning from the background triggers an interstitial for the switch-in
 * page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

public class AlneNorAdManager : MonoBehaviour {
    /// <summary>
    /// Created only inside Instance; the GameObject it lives on is marked DontDestroyOnLoad.
    /// </summary>
    private static AlneNorAdManager _instace;
    private static readonly object _lock = new object();
    /// <summary>
    /// Static, so the product list is built once and outlives the instance. It stays empty only if
    /// the product table has no rows.
    /// </summary>
    private static List<IAPItem> iapItems = new List<IAPItem>();

    /// <summary>
    /// Set when the app loses focus, so the next regain of focus can show one switch-in
    /// interstitial.
    /// </summary>
    private bool isInGame = false;

    public static AlneNorAdManager Instance {
        get {
            if (_instace == null) {
                lock (_lock) {
                    GameObject go = new GameObject("(SingleTon)AlneNorAdManager");
                    _instace = go.AddComponent<AlneNorAdManager>();
                    DontDestroyOnLoad(go);
                }
                // Registration runs only while the list is empty. Filling it here keeps productId
                // strings in step with PurchaseSuccess, which matches on the same Id.ToString().
                if (iapItems.Count == 0) {
                    _instace.AddPurchasingItem(iapItems);
                    IAPManager.instance.Init(iapItems);
                }
            }
            return _instace;
        }
    }

    void OnApplicationFocus(bool focus)
    {
        // Losing focus only arms the flag. The ad is shown on the next regain, then the flag is
        // cleared so one background trip gives one request.
        if (!focus)
        {

            isInGame = true;
        }
        if (focus)
        {
            if (isInGame)
            {
                ShowInterstitial(AlneNorSdk.PAGE_SWITCHIN);
                isInGame = false;
            }
        }
    }
    
    /// <summary> 显示游戏内Banner </summary>
    public void ShowBanner(int anchor, string pageType) {
        // Both flags opt the player out of banners. Either one being true returns before the SDK
        // is asked.
        if (SaveDataManager.Instance.IsVip || SaveDataManager.Instance.HasSuperPackageOrNoAdv)
            return;

        if (AlneNorSdkManager.Instance.CurAlneNorSdk.HasBanner())
        {
            AlneNorSdkManager.Instance.CurAlneNorSdk.ShowBanner(anchor, pageType);
        }
    }

    /// <summary> 显示游戏内插屏 </summary>
    public void ShowInterstitial(string PageTypes) {
        if (SaveDataManager.Instance.IsVip || SaveDataManager.Instance.HasSuperPackageOrNoAdv)
            return;
        if (AlneNorSdkManager.Instance.CurAlneNorSdk.HasInterstitial(PageTypes))
        {
            // The SDK's availability check is made first, and the show call gets a fixed 0 as its
            // second argument.
            AlneNorSdkManager.Instance.CurAlneNorSdk.ShowInterstitial(PageTypes, 0);
        }
    }

    /// <summary> 发起内购 </summary> 
    public void InPurchasing(int ProductId) {
        // The int id is turned into a string because IAPItem.productId was stored as the table
        // Id's string form. A failed purchase is only logged and grants nothing.
        IAPManager.instance.BuyProductID(ProductId.ToString(), (IAPItem onSuccess) => {
            PurchaseSuccess(onSuccess);
        }, () => {
            Debug.Log("@#purchase failed");
        });
    }

    /// <summary> 内购回调 </summary>
    private void PurchaseSuccess(IAPItem item) {
        AlneNorPayProductContent content = null;
        List<AlneNorPayProductContent> AlneNorPayProductContents = ContentManager.Instance.DataToList<AlneNorPayProductContent>(ContentManager.Instance.DicAlneNorPayProductContents);
        // Linear scan for the first row whose Id string equals the bought productId. If no row
        // matches, content stays null and nothing is granted.
        for (int i = 0; i < AlneNorPayProductContents.Count; i++) {
            if (AlneNorPayProductContents[i].Id.ToString() == item.productId) {
                content = AlneNorPayProductContents[i];
                break;
            }
        }

        if (content != null) {
            // ActiveVip and RemoveAdv set save flags. AddEnergy and AddMoney add the row's Count,
            // so a row with Count 50 adds 50. Any other GoodsType is ignored.
            switch (content.GoodsType) {
                case global::GoodsType.ActiveVip:
                    SaveDataManager.Instance.BuySuperPackage();
                    break;
                case global::GoodsType.AddEnergy:
                    SaveDataManager.Instance.AddEnergy(content.Count);
                    break;
                case global::GoodsType.AddMoney:
                    SaveDataManager.Instance.AddMoney(content.Count);
                    break;
                case global::GoodsType.RemoveAdv:
                    SaveDataManager.Instance.NoAdv();
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Appends and never clears, so calling it twice on the same list registers each product twice.
    /// The parameter hides the static iapItems field.
    /// </summary>
    public void AddPurchasingItem(List<IAPItem> iapItems) {
        List<AlneNorPayProductContent> AlneNorPayProductContents = ContentManager.Instance.DataToList<AlneNorPayProductContent>(ContentManager.Instance.DicAlneNorPayProductContents);
        for (int i = 0; i < AlneNorPayProductContents.Count; i++) {
            IAPItem item = new IAPItem();
            item.productId = AlneNorPayProductContents[i].Id.ToString();
            // Both store ids use the same ProductId column, while productId keeps the table's
            // numeric Id.
            item.idGooglePlayStore = AlneNorPayProductContents[i].ProductId;
            item.idAppleStore = AlneNorPayProductContents[i].ProductId;
            item.productType = ProductType.Consumable;
            iapItems.Add(item);
        }
    }

    public bool HaveVideo(string pageType) {
        // Returns true for every pageType without asking any SDK.
        return true;
    }

    public void PlayVideo(int customVal, string pageType, Action onFinish)
    {
        // customVal and pageType are not used. A fixed id string is shown, and onFinish is then
        // handed to AdVedioCallBack to run.
        Adunion4Unity.Instance.ShowVideoAd("21");
        AdVedioCallBack.Instance.SetCallback(onFinish);
    }

    public void ShowExit() {
        AlneNorSdkManager.Instance.CurAlneNorSdk.ShowExit();
    }

    public void HideBanner()
    {
        // Unlike the show calls, there is no VIP check here, so banners can be hidden for any
        // player.
        AlneNorSdkManager.Instance.CurAlneNorSdk.HideBanner();
    }

    public void ShowGoogleEvaluatePage()
    {
        AlneNorSdkManager.Instance.CurAlneNorSdk.ShowGoogleEvaluatePage();
    }
	

}
