namespace Dranera.PocketTroopers.Logic
{
    /// <summary>
    /// Describes a spring pack for the product info popup.
    /// </summary>
    public sealed class SpringPackProductInfoAssembler
    {
        public SpringPackProductInfoAssembler(GameConfigProvider configProvider, double revenueMultiplier)
        {
        }

        public ShopProductInfo GetSpringPackProductInfo(SpringPackProduct product)
        {
            return new PackProductInfo(product);
        }
    }
}
