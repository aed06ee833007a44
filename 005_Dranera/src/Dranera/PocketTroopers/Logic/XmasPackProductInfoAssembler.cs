namespace Dranera.PocketTroopers.Logic
{
    /// <summary>
    /// Describes a xmas pack for the product info popup.
    /// </summary>
    public sealed class XmasPackProductInfoAssembler
    {
        public XmasPackProductInfoAssembler(GameConfigProvider configProvider, double revenueMultiplier)
        {
        }

        public ShopProductInfo GetXmasPackProductInfo(XmasPackProduct product)
        {
            return new PackProductInfo(product);
        }
    }
}
