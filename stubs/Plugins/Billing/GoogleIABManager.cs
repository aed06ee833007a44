// Stand-in for the Prime31 Google IAB plugin: the events through which billing answers; raised by GoogleIAB.
using System;
using System.Collections.Generic;

public static class GoogleIABManager
{
    public static event Action billingSupportedEvent;

    /// <summary>
    /// (message).
    /// </summary>
    public static event Action<string> billingNotSupportedEvent;

    /// <summary>
    /// (purchases paid but not consumed yet, listings of the products asked for).
    /// </summary>
    public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;

    /// <summary>
    /// (message).
    /// </summary>
    public static event Action<string> queryInventoryFailedEvent;

    public static event Action<GooglePurchase> purchaseSucceededEvent;

    /// <summary>
    /// (message, Google Play billing response code; 1 is user cancelled).
    /// </summary>
    public static event Action<string, int> purchaseFailedEvent;

    public static event Action<GooglePurchase> consumePurchaseSucceededEvent;

    /// <summary>
    /// (message).
    /// </summary>
    public static event Action<string> consumePurchaseFailedEvent;

    internal static void RaiseBillingSupported()
    {
        if (billingSupportedEvent != null)
        {
            billingSupportedEvent();
        }
    }

    internal static void RaiseQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        if (queryInventorySucceededEvent != null)
        {
            queryInventorySucceededEvent(purchases, skus);
        }
    }

    internal static void RaisePurchaseSucceeded(GooglePurchase purchase)
    {
        if (purchaseSucceededEvent != null)
        {
            purchaseSucceededEvent(purchase);
        }
    }

    internal static void RaisePurchaseFailed(string message, int responseCode)
    {
        if (purchaseFailedEvent != null)
        {
            purchaseFailedEvent(message, responseCode);
        }
    }

    internal static void RaiseConsumePurchaseSucceeded(GooglePurchase purchase)
    {
        if (consumePurchaseSucceededEvent != null)
        {
            consumePurchaseSucceededEvent(purchase);
        }
    }

    internal static void RaiseConsumePurchaseFailed(string message)
    {
        if (consumePurchaseFailedEvent != null)
        {
            consumePurchaseFailedEvent(message);
        }
    }
}
