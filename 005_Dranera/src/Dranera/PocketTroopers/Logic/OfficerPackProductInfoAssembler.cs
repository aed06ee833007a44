using System;

namespace Dranera.PocketTroopers.Logic
{
    /// <summary>
    /// Describes the content of an officer pack for the product info popup; cash content grows with the
    /// player's revenue multiplier.
    /// </summary>
    public sealed class OfficerPackProductInfoAssembler
    {
        private readonly GameConfigProvider configProvider;
        private readonly double revenueMultiplier;

        public OfficerPackProductInfoAssembler(GameConfigProvider configProvider, double revenueMultiplier)
        {
            this.configProvider = configProvider;
            this.revenueMultiplier = revenueMultiplier;
        }

        public ShopProductInfo GetOfficerPackProductInfo(OfficerPackProduct product)
        {
            throw new NotImplementedException("OfficerPackProductInfoAssembler.GetOfficerPackProductInfo");
        }
    }
}
