/*
 * Queues a MassHealAction on the soldier, built from this skill level's config. The config is read
 * as a HealActionConfig, and a config of another type throws InvalidCastException.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.GameMechanics.Actions;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Skills
{
    public class MassHealSkill : Skill
    {
        public MassHealSkill(ISimulationConfigProvider configProvider, SkillName skillName, int level)
            : base(configProvider, skillName, level)
        {
        }

        public override void Apply(Soldier soldier)
        {
            var config = (HealActionConfig)GetActionConfig();
            soldier.AddAction(new MassHealAction(soldier, config));
        }
    }
}
