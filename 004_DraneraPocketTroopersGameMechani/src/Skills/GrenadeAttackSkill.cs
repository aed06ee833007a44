/*
 * Queues a GrenadeAttackAction on the soldier, built from this skill level's AttackActionConfig
 * and the provider's simulation factors. A config of another type throws InvalidCastException.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.GameMechanics.Actions;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Skills
{
    public class GrenadeAttackSkill : Skill
    {
        public GrenadeAttackSkill(ISimulationConfigProvider configProvider, SkillName skillName, int level)
            : base(configProvider, skillName, level)
        {
        }

        public override void Apply(Soldier soldier)
        {
            var config = (AttackActionConfig)GetActionConfig();
            soldier.AddAction(new GrenadeAttackAction(soldier, config, ConfigProvider.GetSimulationFactorsConfig()));
        }
    }
}
