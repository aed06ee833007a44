using System;

namespace Dranera.PocketTroopers.Logic
{
    /// <summary>
    /// Describes the content of a pack for the product info popup: the gold of its in-app purchase in
    /// the configuration, grown by the player's revenue multiplier.
    /// </summary>
    public abstract class PackProductInfoAssembler
    {
        private readonly GameConfigProvider configProvider;
        private readonly double revenueMultiplier;

        protected PackProductInfoAssembler(GameConfigProvider configProvider, double revenueMultiplier)
        {
            this.configProvider = configProvider;
            this.revenueMultiplier = revenueMultiplier;
        }

        protected ShopProductInfo GetPackProductInfo(PackProduct product)
        {
            var gold = (int)Math.Round(configProvider.GetPurchase(product.Id).GoldContent * revenueMultiplier);
            var content = string.Format(Loc.GetTranslation("ProductInfo", "{0} coins"), FormatNumberWithDelimiters.GetFormatedLongInteger(gold));
            return new PackProductInfo(product, content);
        }
    }
}
