/*
 * Gives the soldier camouflage by queuing an InvisibleAction built from this skill level's config.
 * The config is read as a HasDurationActionConfig, and a config of another type throws
 * InvalidCastException.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.GameMechanics.Actions;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Skills
{
    public class CamouflageSkill : Skill
    {
        public CamouflageSkill(ISimulationConfigProvider configProvider, SkillName skillName, int level)
            : base(configProvider, skillName, level)
        {
        }

        public override void Apply(Soldier soldier)
        {
            var config = (HasDurationActionConfig)GetActionConfig();
            soldier.AddAction(new InvisibleAction(soldier, config));
        }
    }
}
