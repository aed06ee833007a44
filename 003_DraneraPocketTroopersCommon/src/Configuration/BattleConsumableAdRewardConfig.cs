/*
 * Ad reward variant that adds a BattleLimit value to the base fields.
 */
#region

#endregion

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class BattleConsumableAdRewardConfig : AdRewardConfig
    {
        public int BattleLimit { get; set; }
    }
}
