/*
 * Specializes the attack action for one configured weapon. Its range, damage, area, burst and hit
 * chance getters all read from the soldier's current weapon, ConsumeAttack spends a shot from that
 * weapon, and the action log gains the weapon name. Availability requires the soldier to hold that
 * weapon with ammo before the base checks run.
 */
using System;

using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Actions
{
	public class WeaponAttackAction : AttackAction
	{
		private readonly WeaponName weapon;

		public WeaponAttackAction(Soldier soldier, AttackActionConfig config, SimulationFactorsConfig simulationFactorsConfig)
			: base(soldier, config, simulationFactorsConfig)
		{
			// Only the weapon name is stored here, and each stat is fetched from the live weapon
			// at every read.
			weapon = config.AttackConfig.Weapon;
		}

		protected override int MinAttackRange
		{
			get
			{
				CheckSoldierCurrentWeapon();
				return Soldier.CurrentWeapon.MinAttackRange;
			}
		}

		protected override int MaxAttackRange
		{
			get
			{
				CheckSoldierCurrentWeapon();
				return Soldier.CurrentWeapon.MaxAttackRange;
			}
		}

		protected override int MinShotDamage
		{
			get
			{
				CheckSoldierCurrentWeapon();
				return Soldier.CurrentWeapon.MinShotDamage;
			}
		}

		protected override int MaxShotDamage
		{
			get
			{
				CheckSoldierCurrentWeapon();
				return Soldier.CurrentWeapon.MaxShotDamage;
			}
		}
		
		protected override int ShotDamageArea
		{
			get
			{
				CheckSoldierCurrentWeapon();
				return Soldier.CurrentWeapon.ShotDamageArea;
			}
		}

		protected override int Burst
		{
			get
			{
				CheckSoldierCurrentWeapon();
				return Soldier.CurrentWeapon.Burst;
			}
		}

		protected override int ShotHitChance
		{
			get
			{
				CheckSoldierCurrentWeapon();
				return Soldier.CurrentWeapon.ShotHitChance;
			}
		}

		public override ActionLog Execute()
		{
			var log = base.Execute();
			return log;
		}

		public override AvailabilityResult IsAvailable()
		{
			// The weapon match is checked before CurrentWeapon.CanAttack is read, and a mismatch
			// gives an error result here, where the stat getters would throw instead.
			if (!Soldier.IsCurrentWeapon(weapon))
			{
				return AvailabilityResult.Error(string.Format("Soldier's current weapon is not a {0}.", weapon));
			}

			if (!Soldier.CurrentWeapon.CanAttack)
			{
				return AvailabilityResult.Error("Soldier's current weapon has not enough ammo.");
			}

			return base.IsAvailable();
		}

		protected override void ConsumeAttack()
		{
			Soldier.CurrentWeapon.Attack();
		}

		protected override ActionLog CreateActionLog()
		{
			var log = base.CreateActionLog();

			log.Parameters.SetParameter(LogKey.Weapon, weapon);

			return log;
		}

		/// <summary>
		/// Guards every stat getter: if the soldier holds a different weapon, reading a stat throws
		/// InvalidOperationException instead of returning that weapon's values.
		/// </summary>
		private void CheckSoldierCurrentWeapon()
		{
			if (!Soldier.IsCurrentWeapon(weapon))
			{
				throw new InvalidOperationException(string.Format("Soldier's weapon is not a {0}.", weapon));
			}
		}
	}
}
