namespace Dranera.PocketTroopers.Logic
{
    /// <summary>
    /// In-app purchase of a spring pack.
    /// </summary>
    public sealed class SpringPackProduct : PackProduct
    {
        public SpringPackProduct(InAppPurchaseShopProduct inAppPurchaseProduct, string pictureName)
            : base(inAppPurchaseProduct, pictureName)
        {
        }
    }
}
