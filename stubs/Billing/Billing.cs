// Stands in for the billing plug-in (IAPManager, IAPItem, UnityEngine.Purchasing.ProductType): no store here, so every
// purchase is answered unpaid and ends in the failure callback. Only the tests (a friend assembly) may set another manager.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Purchasing;

[assembly: InternalsVisibleTo("Tests")]

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }
}

public class IAPItem
{
    public string productId;
    public string idGooglePlayStore;
    public string idAppleStore;
    public ProductType productType;
}

public class IAPManager
{
    public static IAPManager instance { get; internal set; } = new IAPManager();

    public void Init(List<IAPItem> items)
    {
        Debug.Log("IAP: " + items.Count + " products");
    }

    public virtual void BuyProductID(string productId, Action<IAPItem> onSuccess, Action onFail)
    {
        Debug.Log("IAP: purchase of " + productId + " answered unpaid");
        onFail();
    }
}
