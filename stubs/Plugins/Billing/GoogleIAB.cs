// Stand-in for the Prime31 Google IAB plugin: billing calls, answered at once through GoogleIABManager; a purchase is cancelled unless GoogleIABStandIn marked it paid, and a paid one is signed with the key given to init.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

public static class GoogleIAB
{
    private const int UserCanceled = 1;

    /// <summary>
    /// Paid purchases not consumed yet.
    /// </summary>
    private static readonly List<GooglePurchase> owned = new List<GooglePurchase>();

    private static string storeKey = string.Empty;

    /// <summary>
    /// The app's key for the store; the store signs each paid purchase's JSON with it.
    /// </summary>
    public static void init(string publicKey)
    {
        storeKey = publicKey ?? string.Empty;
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

    /// <summary>
    /// A paid purchase's receipt is its JSON (order id, product id, token) and its signature: the
    /// base64 HMAC-SHA256 of the JSON under the key given to init.
    /// </summary>
    public static void purchaseProduct(string sku)
    {
        if (!GoogleIABStandIn.TakePaid(sku))
        {
            GoogleIABManager.RaisePurchaseFailed("The purchase was not paid.", UserCanceled);
            return;
        }

        string orderId = Guid.NewGuid().ToString("N");
        string token = Guid.NewGuid().ToString("N");
        string json = JsonConvert.SerializeObject(new { orderId, productId = sku, purchaseToken = token });
        var purchase = new GooglePurchase
        {
            productId = sku,
            orderId = orderId,
            purchaseToken = token,
            originalJson = json,
            signature = Sign(json)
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

    private static string Sign(string json)
    {
        using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(storeKey)))
        {
            return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(json)));
        }
    }
}
