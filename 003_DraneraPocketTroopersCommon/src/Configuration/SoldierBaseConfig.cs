/*
 * Abstract base for soldier settings: a soldier class, a count of free training resets and a list
 * of initial skills that the parameterless constructor starts empty.
 */
using System.Collections.Generic;

namespace Dranera.PocketTroopers.Common.Configuration
{
    public abstract class SoldierBaseConfig
    {
        protected SoldierBaseConfig()
        {
            InitialSkills = new List<InitialSkillConfig>();
        }

        protected SoldierBaseConfig(IList<InitialSkillConfig> initialSkills)
        {
            // Stores the caller's list itself, not a copy, so later changes to that list show
            // through InitialSkills.
            InitialSkills = initialSkills;
        }

        public SoldierClass SoldierClass { get; set; }
        public int FreeTrainingResetsCount { get; set; }
        public IList<InitialSkillConfig> InitialSkills { get; private set; }
    }
}
