/*
 * Ad reward that adds a cash percentage bonus, a skill points percentage bonus and a bonus drop
 * table keyed by int with double values. The table starts empty.
 */
using System.Collections.Generic;

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class BattleBonusAdRewardConfig : AdRewardConfig
    {
        public BattleBonusAdRewardConfig()
        {
            BonusDropConfig = new Dictionary<int, double>();
        }

        public double BonusCashPercent { get; set; }

        public double BonusSkillPointsPercent { get; set; }

        public IDictionary<int, double> BonusDropConfig { get; private set; }
    }
}
