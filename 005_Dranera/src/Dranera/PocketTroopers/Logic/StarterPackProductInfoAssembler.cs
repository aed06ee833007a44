namespace Dranera.PocketTroopers.Logic
{
    /// <summary>
    /// Describes a starter pack for the product info popup.
    /// </summary>
    public sealed class StarterPackProductInfoAssembler : PackProductInfoAssembler
    {
        public StarterPackProductInfoAssembler(GameConfigProvider configProvider, double revenueMultiplier)
            : base(configProvider, revenueMultiplier)
        {
        }

        public ShopProductInfo GetStarterPackProductInfo(StarterPackProduct product)
        {
            return GetPackProductInfo(product);
        }
    }
}
