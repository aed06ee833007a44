/*
 * Ad reward variant carrying RewardInGoldMax, an upper gold amount for the reward.
 */
#region


#endregion

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class ResourceAdRewardConfig : AdRewardConfig
    {
        public int RewardInGoldMax { get; set; }
    }
}
