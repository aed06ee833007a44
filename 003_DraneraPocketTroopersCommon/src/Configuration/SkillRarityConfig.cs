/*
 * Links a rarity tier to two paid-cost factors and the skills in that tier; the Skills list starts
 * empty and can be filled but not replaced.
 */
using System.Collections.Generic;

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class SkillRarityConfig
    {
        public SkillRarityConfig()
        {
            Skills = new List<SkillName>();
        }
        
        public SkillRarity Rarity { get; set; }
        public double PaidRepairFactor { get; set; }
        public double PaidUpgradeFactor { get; set; }
        public IList<SkillName> Skills { get; private set; }
    }
}
