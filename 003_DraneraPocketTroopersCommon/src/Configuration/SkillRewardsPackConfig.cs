/*
 * An identified pack of weighted skill rewards that drops with the given chance. The reward list
 * starts empty.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    using System.Collections.Generic;

    public class SkillRewardsPackConfig
    {
        public SkillRewardsPackConfig()
        {
            this.SkillRewardsConfig = new List<SkillRewardConfig>();
        }

        public string Id { get; set; }

        public double DropChance { get; set; }

        public IList<SkillRewardConfig> SkillRewardsConfig { get; private set; }
    }
}
