using Dranera.PocketTroopers.Logic;

/// <summary>
/// In-app purchase of a legendary rookie.
/// </summary>
public sealed class LegendaryRookieProduct : PackProduct
{
    public LegendaryRookieProduct(InAppPurchaseShopProduct inAppPurchaseProduct, string pictureName)
        : base(inAppPurchaseProduct, pictureName)
    {
    }
}
