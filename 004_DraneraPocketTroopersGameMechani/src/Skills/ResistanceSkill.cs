/*
 * When applied, adds a ResistanceAction to the soldier, built from this skill's action config read
 * as a HasDurationActionConfig. A config of any other type throws InvalidCastException, and the
 * soldier gets no action.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.GameMechanics.Actions;
using Dranera.PocketTroopers.GameMechanics.Configuration;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Skills
{
	public class ResistanceSkill : Skill
	{
		public ResistanceSkill(ISimulationConfigProvider configProvider, SkillName skillName, int level)
			: base(configProvider, skillName, level)
		{
		}

		public override void Apply(Soldier soldier)
		{
			var actionConfig = (HasDurationActionConfig)GetActionConfig();
			soldier.AddAction(new ResistanceAction(soldier, actionConfig));
		}
	}
}
