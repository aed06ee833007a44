namespace Dranera.PocketTroopers.Logic
{
    /// <summary>
    /// Describes a starter pack for the product info popup.
    /// </summary>
    public sealed class StarterPackProductInfoAssembler
    {
        public StarterPackProductInfoAssembler(GameConfigProvider configProvider, double revenueMultiplier)
        {
        }

        public ShopProductInfo GetStarterPackProductInfo(StarterPackProduct product)
        {
            return new PackProductInfo(product);
        }
    }
}
