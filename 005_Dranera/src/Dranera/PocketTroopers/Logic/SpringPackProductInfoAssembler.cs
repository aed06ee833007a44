namespace Dranera.PocketTroopers.Logic
{
    /// <summary>
    /// Describes a spring pack for the product info popup.
    /// </summary>
    public sealed class SpringPackProductInfoAssembler : PackProductInfoAssembler
    {
        public SpringPackProductInfoAssembler(GameConfigProvider configProvider, double revenueMultiplier)
            : base(configProvider, revenueMultiplier)
        {
        }

        public ShopProductInfo GetSpringPackProductInfo(SpringPackProduct product)
        {
            return GetPackProductInfo(product);
        }
    }
}
