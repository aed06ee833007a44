/*
 * Limited free chest provider that also carries a ChestLimit count.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class DailyLimitedFreeChestProviderConfig : LimitedFreeChestProviderConfig
    {
        public int ChestLimit { get; set; }
    }
}
