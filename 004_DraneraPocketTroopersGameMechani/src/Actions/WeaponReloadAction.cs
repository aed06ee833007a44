/*
 * Reloads the soldier's current weapon only when it is out of ammo and the target is within its
 * reach. The number of reloads is capped per action instance.
 */
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Actions
{
	public class WeaponReloadAction : SoldierAction
	{
		private int reloadsCount;
		private readonly int reloadsAvailable;

		public WeaponReloadAction(Soldier soldier, WeaponReloadActionConfig config)
			: base(soldier, config)
		{
			reloadsAvailable = config.ReloadsAvailable;
		}

		public override ActionLog Execute()
		{
			var log = base.Execute();

			// Execute runs no checks of its own and dereferences CurrentWeapon, so it expects
			// IsAvailable to have passed first.
			++reloadsCount;
			Soldier.CurrentWeapon.Reload();

			return log;
		}

		public override AvailabilityResult IsAvailable()
		{
			if (Soldier.IsDead)
			{
				return AvailabilityResult.Error("Can't execute weapon reload action. Soldier is dead.");
			}

			// Checked before CanAttack, so a soldier without a weapon gets an error result instead
			// of a null dereference.
			if (Soldier.CurrentWeapon == null)
			{
				return AvailabilityResult.Error("Can't execute weapon reload action. CurrentWeapon is not set.");
			}

			if (Soldier.CurrentWeapon.CanAttack)
			{
				return AvailabilityResult.Error("Can't execute weapon reload action. CurrentWeapon has enough ammo.");
			}

			// With ReloadsAvailable 2, two executions raise the count to 2, and every later check
			// fails here.
			if (reloadsCount >= reloadsAvailable)
			{
				return AvailabilityResult.Error("Can't execute weapon reload action. Reloads count is greater than or equal available reloads.");
			}

			var distance = Soldier.GetDistanceToTarget();
			if (!Soldier.CurrentWeapon.IsTargetReachable(distance))
			{
				return AvailabilityResult.Error("Can't execute weapon reload action. Target is not reachable.");
			}

			return AvailabilityResult.Ok;
		}
	}
}
