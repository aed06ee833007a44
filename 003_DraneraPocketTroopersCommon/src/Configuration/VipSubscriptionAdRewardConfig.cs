/*
 * Ad reward variant carrying a ProlongInterval TimeSpan for VIP subscriptions.
 */
#region

using System;

#endregion

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class VipSubscriptionAdRewardConfig : AdRewardConfig
    {
        public TimeSpan ProlongInterval { get; set; }
    }
}
