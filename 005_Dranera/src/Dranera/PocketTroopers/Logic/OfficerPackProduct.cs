namespace Dranera.PocketTroopers.Logic
{
    /// <summary>
    /// In-app purchase of an officer pack.
    /// </summary>
    public sealed class OfficerPackProduct : PackProduct
    {
        public OfficerPackProduct(InAppPurchaseShopProduct inAppPurchaseProduct, string pictureName)
            : base(inAppPurchaseProduct, pictureName)
        {
        }
    }
}
