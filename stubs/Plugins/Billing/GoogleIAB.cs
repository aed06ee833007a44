// Stand-in for the Prime31 Google IAB plugin: billing calls, answered at once through GoogleIABManager; a purchase is cancelled unless GoogleIABStandIn marked it paid.
using System.Collections.Generic;
using Newtonsoft.Json;

public static class GoogleIAB
{
    private const int UserCanceled = 1;

    /// <summary>
    /// Paid purchases not consumed yet.
    /// </summary>
    private static readonly List<GooglePurchase> owned = new List<GooglePurchase>();

    private static int orderCount;

    public static void init(string publicKey)
    {
        GoogleIABManager.RaiseBillingSupported();
    }

    /// <summary>
    /// Lists each product asked for at 0.99 USD, with the purchases paid but not consumed.
    /// </summary>
    public static void queryInventory(string[] skus)
    {
        var listings = new List<GoogleSkuInfo>();
        foreach (string sku in skus)
        {
            listings.Add(new GoogleSkuInfo
            {
                productId = sku,
                title = sku,
                description = sku,
                price = "0.99 USD",
                priceCurrencyCode = "USD",
                priceAmountMicros = 990000
            });
        }

        GoogleIABManager.RaiseQueryInventorySucceeded(new List<GooglePurchase>(owned), listings);
    }

    public static void purchaseProduct(string sku)
    {
        if (!GoogleIABStandIn.TakePaid(sku))
        {
            GoogleIABManager.RaisePurchaseFailed("The purchase was not paid.", UserCanceled);
            return;
        }

        orderCount++;
        string orderId = "order-" + orderCount;
        string token = "token-" + orderCount;
        var purchase = new GooglePurchase
        {
            productId = sku,
            orderId = orderId,
            purchaseToken = token,
            originalJson = JsonConvert.SerializeObject(new { orderId, productId = sku, purchaseToken = token }),
            signature = string.Empty
        };
        owned.Add(purchase);
        GoogleIABManager.RaisePurchaseSucceeded(purchase);
    }

    public static void consumeProduct(string sku)
    {
        GooglePurchase purchase = owned.Find(item => item.productId == sku);
        if (purchase == null)
        {
            GoogleIABManager.RaiseConsumePurchaseFailed("The product is not owned: " + sku);
            return;
        }

        owned.Remove(purchase);
        GoogleIABManager.RaiseConsumePurchaseSucceeded(purchase);
    }
}
