/*
 * Equips a soldier with a RepositionAction when applied. The config from GetActionConfig is cast
 * to RepositionActionConfig, so a config of any other type makes Apply throw InvalidCastException
 * before the soldier is changed.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.GameMechanics.Actions;
using Dranera.PocketTroopers.GameMechanics.Configuration;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Skills
{
	public class RepositionSkill : Skill
	{
		public RepositionSkill(ISimulationConfigProvider configProvider, SkillName skillName, int level)
			: base(configProvider, skillName, level)
		{
		}

		public override void Apply(Soldier soldier)
		{
			var actionConfig = (RepositionActionConfig)GetActionConfig();
			soldier.AddAction(new RepositionAction(soldier, actionConfig));
		}
	}
}
