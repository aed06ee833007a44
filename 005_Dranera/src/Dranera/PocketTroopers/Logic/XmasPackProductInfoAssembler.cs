using System;

namespace Dranera.PocketTroopers.Logic
{
    /// <summary>
    /// Describes the content of an Xmas pack for the product info popup; cash content grows with the
    /// player's revenue multiplier.
    /// </summary>
    public sealed class XmasPackProductInfoAssembler
    {
        private readonly GameConfigProvider configProvider;
        private readonly double revenueMultiplier;

        public XmasPackProductInfoAssembler(GameConfigProvider configProvider, double revenueMultiplier)
        {
            this.configProvider = configProvider;
            this.revenueMultiplier = revenueMultiplier;
        }

        public ShopProductInfo GetXmasPackProductInfo(XmasPackProduct product)
        {
            throw new NotImplementedException("XmasPackProductInfoAssembler.GetXmasPackProductInfo");
        }
    }
}
