namespace Dranera.PocketTroopers.Logic
{
    /// <summary>
    /// In-app purchase of an Xmas pack.
    /// </summary>
    public sealed class XmasPackProduct : PackProduct
    {
        public XmasPackProduct(InAppPurchaseShopProduct inAppPurchaseProduct, string pictureName)
            : base(inAppPurchaseProduct, pictureName)
        {
        }
    }
}
