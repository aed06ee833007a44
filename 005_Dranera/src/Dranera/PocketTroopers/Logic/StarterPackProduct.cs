namespace Dranera.PocketTroopers.Logic
{
    /// <summary>
    /// In-app purchase of a starter pack.
    /// </summary>
    public sealed class StarterPackProduct : PackProduct
    {
        public StarterPackProduct(InAppPurchaseShopProduct inAppPurchaseProduct, string pictureName)
            : base(inAppPurchaseProduct, pictureName)
        {
        }
    }
}
