/*
 * When applied, gives the soldier a MoveAction built from this skill's action config read as a
 * MoveActionConfig. A config of another type throws InvalidCastException, and no action is added.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.GameMechanics.Actions;
using Dranera.PocketTroopers.GameMechanics.Configuration;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Skills
{
	public class SprintSkill : Skill
	{
		public SprintSkill(ISimulationConfigProvider configProvider, SkillName skillName, int level)
			: base(configProvider, skillName, level)
		{
		}

		public override void Apply(Soldier soldier)
		{
			var actionConfig = (MoveActionConfig)GetActionConfig();
			soldier.AddAction(new MoveAction(soldier, actionConfig));
		}
	}
}
