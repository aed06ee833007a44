namespace Dranera.PocketTroopers.Logic
{
    /// <summary>
    /// Describes a xmas pack for the product info popup.
    /// </summary>
    public sealed class XmasPackProductInfoAssembler : PackProductInfoAssembler
    {
        public XmasPackProductInfoAssembler(GameConfigProvider configProvider, double revenueMultiplier)
            : base(configProvider, revenueMultiplier)
        {
        }

        public ShopProductInfo GetXmasPackProductInfo(XmasPackProduct product)
        {
            return GetPackProductInfo(product);
        }
    }
}
