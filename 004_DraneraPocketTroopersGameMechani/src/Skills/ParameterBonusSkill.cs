/*
 * Turns the parameter-bonus skill into an action on a soldier. Apply reads this skill's action
 * config as a ParameterBonusActionConfig, or throws InvalidCastException, and adds a
 * ParameterBonusAction built from it.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.GameMechanics.Actions;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;
using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.GameMechanics.Skills
{
	public class ParameterBonusSkill : Skill
	{
		public ParameterBonusSkill(ISimulationConfigProvider configProvider, SkillName skillName, int level)
			: base(configProvider, skillName, level)
		{
		}

		public override void Apply(Soldier soldier)
		{
			var actionConfig = (ParameterBonusActionConfig)GetActionConfig();
			soldier.AddAction(new ParameterBonusAction(soldier, actionConfig));
		}
	}
}
