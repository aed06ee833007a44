/*
 * Plain data for one in-app purchase: a product id, a purchase type, a content type and one
 * property per kind of content (gold, gold multiplier, supply pack, offer, legendary soldier). The
 * USD price is a decimal.
 */
using System;

using Dranera.PocketTroopers.Common.Configuration;

namespace Dranera.PocketTroopers.Common
{
    public class InAppPurchase
    {
        public string ProductId { get; set; }

        public InAppPurchaseType Type { get; set; }

        public InAppPurchaseContentType ContentType { get; set; }

        public int GoldContent { get; set; }

        public double GoldMultiplierContent { get; set; }

        public SupplyPackName SupplyPackContent { get; set; }

        public string OfferContent { get; set; }

        public SoldierClass LegendarySoldierContent { get; set; }

        public decimal PriceUSD { get; set; }
    }
}
