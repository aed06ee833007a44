/*
 * Contract for chest settings, each lookup keyed by a chest provider id string: counts, the paid
 * price, availability and timeout intervals, and a daily free limit.
 */
using System;

namespace Dranera.PocketTroopers.Common
{
    public interface IChestConfigurationBase
    {
        int GetChestCount(string chestProviderId);

        PlayerResource GetPaidChestPrice(string chestProviderId);

        TimeSpan GetLimitedPaidChestAvailabilityInterval(string chestProviderId);

        TimeSpan GetLimitedFreeChestPaidTimeout(string chestProviderId);

        int GetDailyLimitForFreeChest(string chestProviderId);
    }
}
