using System;

namespace Dranera.PocketTroopers.Logic
{
    /// <summary>
    /// Describes the content of a starter pack for the product info popup; cash content grows with the
    /// player's revenue multiplier.
    /// </summary>
    public sealed class StarterPackProductInfoAssembler
    {
        private readonly GameConfigProvider configProvider;
        private readonly double revenueMultiplier;

        public StarterPackProductInfoAssembler(GameConfigProvider configProvider, double revenueMultiplier)
        {
            this.configProvider = configProvider;
            this.revenueMultiplier = revenueMultiplier;
        }

        public ShopProductInfo GetStarterPackProductInfo(StarterPackProduct product)
        {
            throw new NotImplementedException("StarterPackProductInfoAssembler.GetStarterPackProductInfo");
        }
    }
}
