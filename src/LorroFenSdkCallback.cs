/*
 * Handles string results for videos, interstitials, the market, redemption codes and payments on
 * the persistent Global object that LorroFenSdkManager creates. Each handler parses its string and
 * either hands the result to the manager's stored callbacks or grants goods. Payments and
 * redemption codes both end in DeliverGoods, which finds the product in the pay product table and
 * updates the save data.
 */
using UnityEngine;
using System.Collections.Generic;

public class LorroFenSdkCallback : MonoBehaviour
{
 
    int _lastCustomVal;
    public void OnApplicationFocus(bool focus)
    {
        if (focus)
        {
            Debug.Log("sdklog----------focus");
        }
    }
    public void VedioPlayedCallback(string strCustomVal)
    {
        Debug.Log("sdklog----------VedioPlayedCallback");
        // Expects "succ_<number>": "succ_3" splits into ["succ","3"] and invokes the video
        // callback with 3. Any other shape is ignored, and a non-numeric second part makes
        // int.Parse throw.
        string[] info = strCustomVal.Split('_');
        if (info.Length == 2 && info[0].Equals("succ"))
        {
            _lastCustomVal = int.Parse(info[1].Trim());
            LorroFenSdkManager.Instance.InvokeVedioCallback(int.Parse(info[1].Trim()));
        }
    }

    public void GiftPlayedCallback(string strCustomVal)
    {
    }

    public void InterstitialPlayedCallback(string strCustomVal)
    {
        Debug.Log("sdklog----------InterstitialPlayedCallback");

        // The whole string must be an integer after trimming, so " 4 " gives 4 and anything else
        // throws.
        _lastCustomVal = int.Parse(strCustomVal.Trim());

        LorroFenSdkManager.Instance.InvokeIntersectCallback(int.Parse(strCustomVal.Trim()));
    }


    public void GotoMarketCallback(string productID)
    {
        LorroFenSdkManager.Instance.InvokeMarketCallback(productID);
    }

    public void UseRedemptionCodeCallbackSucc(string data)
    {
        DeliverGoods(data, false);
    }
    public void UseRedemptionCodeCallbackFail(string data)
    {
        BaseDialog<RedeemDialog>.Instance.ShowFailedTips();
    }
   


    public void PayCallBack(string result)
    {
        // As with video results, only "succ_<value>" is acted on. The second part goes to
        // DeliverGoods as a product id, and isPay true suppresses the tip.
        string[] info = result.Split('_');
        if (info.Length == 2 && info[0].Equals("succ"))
        {
            string productPrice = info[1];
            DeliverGoods(productPrice, true);
        }

    }
   
    public void DeliverGoods(string productId, bool isPay)
    {
        LorroFenPayProductContent content = null;
        List<LorroFenPayProductContent> list = ContentManager.Instance.DataToList(ContentManager.Instance.DicLorroFenPayProductContents);
        // The first table entry whose ProductId equals the id wins. With no match, nothing is
        // granted and no tip appears, even for a redemption code.
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].ProductId == productId)
            {
                content = list[i];
                break;
            }
        }

        if (content != null)
        {

            switch (content.GoodsType)
            {
                case GoodsType.ActiveVip:
                    SaveDataManager.Instance.ActivateVip();
                    break;
                case GoodsType.AddEnergy:
                    SaveDataManager.Instance.AddEnergy(content.Count);
                    break;
                case GoodsType.AddMoney:
                    SaveDataManager.Instance.AddMoney(content.Count);
                    break;
            }

            if (!isPay)
            {
              BaseDialog<RedeemDialog>.Instance.ShowSuccessTips();
            }
        }
    }
}
