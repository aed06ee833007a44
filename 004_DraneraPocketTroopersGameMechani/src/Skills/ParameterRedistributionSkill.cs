/*
 * Queues a ParameterRedistributionAction on the soldier, built from this skill level's config. The
 * config is read as a ParameterRedistributionActionConfig, and any other type throws
 * InvalidCastException.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.GameMechanics.Actions;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Skills
{
    public class ParameterRedistributionSkill : Skill
    {
        public ParameterRedistributionSkill(ISimulationConfigProvider configProvider, SkillName skillName, int level)
            : base(configProvider, skillName, level)
        {
        }

        public override void Apply(Soldier soldier)
        {
            var config = (ParameterRedistributionActionConfig)GetActionConfig();
            soldier.AddAction(new ParameterRedistributionAction(soldier, config));
        }
    }
}
