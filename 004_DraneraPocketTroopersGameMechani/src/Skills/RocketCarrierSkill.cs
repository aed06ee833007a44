/*
 * When applied, gives the soldier a RocketCarrierAction configured from this skill's action
 * config, which Apply reads as a HasAmountActionConfig. Any other config type throws
 * InvalidCastException before the action is added.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.GameMechanics.Actions;
using Dranera.PocketTroopers.GameMechanics.Configuration;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Skills
{
	public class RocketCarrierSkill : Skill
	{
		public RocketCarrierSkill(ISimulationConfigProvider configProvider, SkillName skillName, int level)
			: base(configProvider, skillName, level)
		{
		}

		public override void Apply(Soldier soldier)
		{
			var actionConfig = (HasAmountActionConfig)GetActionConfig();
			soldier.AddAction(new RocketCarrierAction(soldier, actionConfig));
		}
	}
}
