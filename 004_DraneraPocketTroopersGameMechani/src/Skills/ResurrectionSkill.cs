/*
 * Queues a ResurrectionAction on the soldier, built from this skill level's config. The config is
 * read as a ResurrectionActionConfig, and a config of another type throws InvalidCastException.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.GameMechanics.Actions;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Skills
{
    public class ResurrectionSkill : Skill
    {
        public ResurrectionSkill(ISimulationConfigProvider configProvider, SkillName skillName, int level)
            : base(configProvider, skillName, level)
        {
        }

        public override void Apply(Soldier soldier)
        {
            var config = (ResurrectionActionConfig)GetActionConfig();
            soldier.AddAction(new ResurrectionAction(soldier, config));
        }
    }
}
