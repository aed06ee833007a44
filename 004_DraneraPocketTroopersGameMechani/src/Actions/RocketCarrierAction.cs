/*
 * Extra launcher ammunition. Execute asks the soldier to raise the clip of its grenade, shocking
 * and napalm launchers by the configured amount, then logs that amount. The action is available
 * only to a living soldier holding at least one of these three launchers. The same three names are
 * listed in both methods, so adding a launcher type means changing both.
 */
using System.Collections.Generic;

using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Actions
{
	public class RocketCarrierAction : SoldierAction
	{
	    private readonly int additionalRockets;

		public RocketCarrierAction(Soldier soldier, HasAmountActionConfig config) : base(soldier, config)
		{
            additionalRockets = config.Amount;
		}

		public override ActionLog Execute()
		{
			ActionLog log = base.Execute();
		    IList<WeaponName> weaponNames = new List<WeaponName> {WeaponName.GrenadeLauncher, WeaponName.ShockingLauncher, WeaponName.NapalmLauncher};
            // All three names are passed even when the soldier holds only some of these weapons.
            Soldier.IncreaseWeaponsClip(weaponNames, additionalRockets);
		    log.Parameters.SetParameter(LogKey.Amount, additionalRockets);

			return log;
		}

		public override AvailabilityResult IsAvailable()
		{
            if (Soldier.IsDead)
            {
                return AvailabilityResult.Error("Can't execute action. Soldier is dead.");
            }
            if (!Soldier.HasWeapon(WeaponName.GrenadeLauncher) && !Soldier.HasWeapon(WeaponName.ShockingLauncher) && !Soldier.HasWeapon(WeaponName.NapalmLauncher))
            {
                return AvailabilityResult.Error("Soldier doesn't have any of the rocket, shocking or napalm launchers equipped.");
            }
		    return AvailabilityResult.Ok;
		}
	}
}
