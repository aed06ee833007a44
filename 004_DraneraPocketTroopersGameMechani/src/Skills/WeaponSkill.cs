/*
 * When applied, arms the soldier. The skill's AttackActionConfig supplies the attack config for a
 * new Weapon, which is added to the soldier first. Then a WeaponAttackAction is added, which also
 * receives the simulation factors config from the provider.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.GameMechanics.Actions;
using Dranera.PocketTroopers.GameMechanics.Configuration;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Skills
{
	public class WeaponSkill : Skill
	{
		public WeaponSkill(ISimulationConfigProvider configProvider, SkillName skillName, int level)
			: base(configProvider, skillName, level)
		{
		}

		public override void Apply(Soldier soldier)
		{
			var actionConfig = (AttackActionConfig)GetActionConfig();
			var weapon = new Weapon(actionConfig.AttackConfig);
			soldier.AddWeapon(weapon);
			soldier.AddAction(new WeaponAttackAction(soldier, actionConfig, ConfigProvider.GetSimulationFactorsConfig()));
		}
	}
}
