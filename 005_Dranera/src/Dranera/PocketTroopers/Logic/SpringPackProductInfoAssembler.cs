using System;

namespace Dranera.PocketTroopers.Logic
{
    /// <summary>
    /// Describes the content of a spring pack for the product info popup; cash content grows with the
    /// player's revenue multiplier.
    /// </summary>
    public sealed class SpringPackProductInfoAssembler
    {
        private readonly GameConfigProvider configProvider;
        private readonly double revenueMultiplier;

        public SpringPackProductInfoAssembler(GameConfigProvider configProvider, double revenueMultiplier)
        {
            this.configProvider = configProvider;
            this.revenueMultiplier = revenueMultiplier;
        }

        public ShopProductInfo GetSpringPackProductInfo(SpringPackProduct product)
        {
            throw new NotImplementedException("SpringPackProductInfoAssembler.GetSpringPackProductInfo");
        }
    }
}
