/*
 * Base class for skills. It keeps the config provider, skill name and level given at construction,
 * and subclasses fetch the matching action config inside Apply before queuing their action on the
 * soldier.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Skills
{
    public abstract class Skill
    {
        private readonly ISimulationConfigProvider configProvider;
        private readonly SkillName skillName;
        private readonly int level;

        protected Skill(ISimulationConfigProvider configProvider, SkillName skillName, int level)
        {
            this.configProvider = configProvider;
            this.skillName = skillName;
            this.level = level;
        }

        protected ISimulationConfigProvider ConfigProvider
        {
            get
            {
                return configProvider;
            }
        }

        public abstract void Apply(Soldier soldier);

        protected ActionConfig GetActionConfig()
        {
            // The provider is asked again on each call, with no caching. With
            // SimulationConfigProvider, a skill name and level that has no entry throws
            // InvalidOperationException.
            var config = ConfigProvider.GetActionConfiguration(skillName, level);
            return config;
        }
    }
}
