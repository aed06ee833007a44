/*
 * Ties a virtual-money price to an army size.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class SoldierPriceConfig
    {
        public int ArmySize { get; set; }
        public int PriceVirtual { get; set; }
    }
}
