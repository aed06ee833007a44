/*
 * Ad reward variant giving a TimeSpan range, from RewardIntervalMin to RewardIntervalMax.
 */
#region

using System;

#endregion

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class TimeAdRewardConfig : AdRewardConfig
    {
        public TimeSpan RewardIntervalMin { get; set; }
        public TimeSpan RewardIntervalMax { get; set; }
    }
}
