/*
 * Carries starting values for experience, accuracy, attack, health, defense and training count,
 * plus an initial skill list.
 */
using System.Collections.Generic;

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class InitialSoldierStatsConfig
    {
        /// <summary>
        /// Supplies an empty list, so InitialSkills starts non-null here.
        /// </summary>
        public InitialSoldierStatsConfig() : this(new List<InitialSkillConfig>())
        {
        }

        public InitialSoldierStatsConfig(IList<InitialSkillConfig> skills)
        {
            // Keeps the caller's list itself, not a copy, so later changes to it show through.
            InitialSkills = skills;
        }

        public int Experience { get; set; }

        public int Accuracy { get; set; }

        public int Attack { get; set; }

        public int HealthPoints { get; set; }

        public int Defense { get; set; }

        public int TrainingsCount { get; set; }

        public IList<InitialSkillConfig> InitialSkills { get; private set; }
    }
}
