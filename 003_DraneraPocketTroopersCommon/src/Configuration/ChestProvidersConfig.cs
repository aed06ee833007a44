/*
 * Groups chest providers into four lists by kind: daily-limited free, limited free, limited paid
 * and unlimited paid. Each list is created empty in the constructor and has a private setter.
 */
using System.Collections.Generic;

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class ChestProvidersConfig
    {
        public ChestProvidersConfig()
        {
            DailyLimitedFreeChestProviders = new List<DailyLimitedFreeChestProviderConfig>();
            LimitedFreeChestProviders = new List<LimitedFreeChestProviderConfig>();
            LimitedPaidChestProviders = new List<LimitedPaidChestProviderConfig>();
            UnlimitedPaidChestProviders = new List<ChestProviderConfig>();
        }

        /// <summary>
        /// DailyLimitedFreeChestProviderConfig derives from LimitedFreeChestProviderConfig, yet
        /// daily entries are kept in their own list, not in LimitedFreeChestProviders.
        /// </summary>
        public IList<DailyLimitedFreeChestProviderConfig> DailyLimitedFreeChestProviders { get; private set; }

        public IList<LimitedFreeChestProviderConfig> LimitedFreeChestProviders { get; private set; }

        public IList<LimitedPaidChestProviderConfig> LimitedPaidChestProviders { get; private set; }

        /// <summary>
        /// Unlimited paid providers use the base ChestProviderConfig, with no timeout or
        /// availability interval.
        /// </summary>
        public IList<ChestProviderConfig> UnlimitedPaidChestProviders { get; private set; }
    }
}
