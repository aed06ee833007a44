/*
 * Queues a RegenerationAction on the soldier, built from this skill level's config. The config is
 * read as a RegenerationActionConfig, and a config of another type throws InvalidCastException.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.GameMechanics.Actions;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Skills
{
    public class RegenerationSkill : Skill
    {
        public RegenerationSkill(ISimulationConfigProvider configProvider, SkillName skillName, int level)
            : base(configProvider, skillName, level)
        {
        }

        public override void Apply(Soldier soldier)
        {
            var config = (RegenerationActionConfig)GetActionConfig();
            soldier.AddAction(new RegenerationAction(soldier, config));
        }
    }
}
