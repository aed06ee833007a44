/*
 * When applied, adds a WeaponReloadAction to the soldier using this skill's action config read as
 * a WeaponReloadActionConfig. A different config type throws InvalidCastException before the
 * soldier is changed.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.GameMechanics.Actions;
using Dranera.PocketTroopers.GameMechanics.Configuration;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Skills
{
	public class WeaponReloadSkill : Skill
	{
		public WeaponReloadSkill(ISimulationConfigProvider configProvider, SkillName skillName, int level)
			: base(configProvider, skillName, level)
		{
		}

		public override void Apply(Soldier soldier)
		{
			var actionConfig = (WeaponReloadActionConfig)GetActionConfig();
			soldier.AddAction(new WeaponReloadAction(soldier, actionConfig));
		}
	}
}
