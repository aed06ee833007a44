/*
 * Defines a soldier class: the skills it can drop, its starting skills, its base parameter values,
 * how training parameters are distributed, its reward bonus and its experience reward factor.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    using System.Collections.Generic;

    public class SoldierClassConfig
    {
        public SoldierClassConfig()
            : this(new List<SkillDropConfig>())
        {
        }

        /// <summary>
        /// Keeps the given availableSkills list as its own rather than copying it. All other lists
        /// start empty, and their private setters mean callers fill them in place.
        /// </summary>
        public SoldierClassConfig(IList<SkillDropConfig> availableSkills)
        {
            this.AvailableSkills = availableSkills;
            this.BaseParameters = new List<BaseParameterValueConfig>();
            this.TrainingParametersDistribution = new List<BaseParameterValueConfig>();
            this.InitialSkills = new List<InitialSkillConfig>();
        }

        public SoldierClass SoldierClass { get; set; }

        public IList<SkillDropConfig> AvailableSkills { get; private set; }

        public IList<InitialSkillConfig> InitialSkills { get; private set; }

        public IList<BaseParameterValueConfig> BaseParameters { get; private set; }

        public IList<BaseParameterValueConfig> TrainingParametersDistribution { get; private set; }

        public ResourceBonusConfig RewardBonus { get; set; }

        public double ExperienceRewardFactor { get; set; }

        public IEnumerable<SkillDropConfig> TutorialPredefinedSkills { get; private set; }
    }
}
