/*
 * Grenade attack that keeps an ammo count per action instance. It refuses to run when the count
 * cannot cover one throw and subtracts the consumption on each execute. It logs the grenade and
 * the soldier's current weapon.
 */
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;


namespace Dranera.PocketTroopers.GameMechanics.Actions
{
	public class GrenadeAttackAction : AttackAction
	{
		readonly WeaponName grenadeName;
		int ammoCurrent;
		int ammoConsumption;

		public GrenadeAttackAction(Soldier soldier, AttackActionConfig actionConfig, Configuration.SimulationFactorsConfig simulationFactorsConfig)
			: base(soldier, actionConfig, simulationFactorsConfig)
		{
			grenadeName = actionConfig.AttackConfig.Weapon;
			// Ammo starts full for each action instance: capacity 3 with consumption 1 allows
			// three throws, while capacity 2 with consumption 3 allows none.
			ammoCurrent = actionConfig.AttackConfig.AmmoCapacity;
			ammoConsumption = actionConfig.AttackConfig.AmmoConsumption;
		}

		public override ActionLog Execute()
		{
			ActionLog log = base.Execute();
			log.Parameters.SetParameter(LogKey.Grenade, grenadeName);
			// A soldier with no current weapon is logged as BigFists.
			WeaponName currentWeaponName = Soldier.CurrentWeapon != null ? Soldier.CurrentWeapon.Name : WeaponName.BigFists;
			log.Parameters.SetParameter(LogKey.Weapon, currentWeaponName);
			return log;
		}

		public override AvailabilityResult IsAvailable()
		{
			// Ammo is checked before the base checks, so the grenade message is the one returned
			// when several checks fail.
			if (HasAmmo() == false)
			{
				return AvailabilityResult.Error("Soldier has not enough grenades to attack.");
			}

			return base.IsAvailable();
		}

		protected override void ConsumeAttack()
		{
			ammoCurrent -= ammoConsumption;
		}

		private bool HasAmmo()
		{
			return ammoCurrent >= ammoConsumption;
		}
	}
}
