/*
 * Groups the shop's display settings by product kind: gold packs, gold multipliers, starter packs,
 * supply packs, chest providers, offers and legendary soldiers. Five of these lists hold
 * InAppPurchasePresentationConfig. Starter and supply packs use subclasses of it that add their
 * contents and visibility rules. Every list is created empty in the constructor and filled in
 * place, because the setters are private.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    using System.Collections.Generic;

    public class ShopProductsPresentationConfig
    {
        public ShopProductsPresentationConfig()
        {
            this.GoldPresentationConfig = new List<InAppPurchasePresentationConfig>();
            this.GoldMultipliersPresentationConfig = new List<InAppPurchasePresentationConfig>();
            this.StarterPacksPresentationConfig = new List<StarterPackPresentationConfig>();
            this.SupplyPacksPresentationConfig = new List<SupplyPackPresentationConfig>();
            this.ChestProvidersPresentationConfig = new List<ChestProviderPresentationConfig>();
            this.OffersPresentationConfig = new List<InAppPurchasePresentationConfig>();
            this.LegendarySoldiersPresentationConfig = new List<InAppPurchasePresentationConfig>();
        }

        public IList<InAppPurchasePresentationConfig> GoldPresentationConfig { get; private set; }

        public IList<InAppPurchasePresentationConfig> GoldMultipliersPresentationConfig { get; private set; }

        public IList<StarterPackPresentationConfig> StarterPacksPresentationConfig { get; private set; }

        public IList<SupplyPackPresentationConfig> SupplyPacksPresentationConfig { get; private set; }

        public IList<ChestProviderPresentationConfig> ChestProvidersPresentationConfig { get; private set; }

        public IList<InAppPurchasePresentationConfig> OffersPresentationConfig { get; private set; }

        public IList<InAppPurchasePresentationConfig> LegendarySoldiersPresentationConfig { get; private set; }
    }
}
