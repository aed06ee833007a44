/*
 * Pairs a soldier class with its price in real money.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class LegendarySoldierPriceConfig
    {
        public SoldierClass LegendarySoldierClass { get; set; }
        public int PriceReal { get; set; }
    }
}
