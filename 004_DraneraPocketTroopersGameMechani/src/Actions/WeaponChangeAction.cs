/*
 * Swaps the soldier's current weapon for a spare one when the current weapon can no longer attack
 * the target at its present distance, then logs the name of the weapon held afterwards.
 * IsAvailable gates Execute: it rules out dead soldiers, a missing weapon or target, a current
 * weapon that can still reach, and soldiers without a spare.
 */
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Actions
{
  public class WeaponChangeAction : SoldierAction
  {
    public WeaponChangeAction(Soldier soldier, ActionConfig config)
      : base(soldier, config)
    {
    }

    public override ActionLog Execute()
    {
      ActionLog log = base.Execute();

      Soldier.ChangeWeapon();

      // The name is read after ChangeWeapon, so the log holds the newly selected weapon.
      log.Parameters.SetParameter(LogKey.Weapon, Soldier.CurrentWeapon.Name);

      return log;
    }

    public override AvailabilityResult IsAvailable()
    {
      if (Soldier.IsDead)
      {
        return AvailabilityResult.Error("Can't execute weapon change action. Soldier is dead.");
      }

      if (Soldier.CurrentWeapon == null)
      {
        return AvailabilityResult.Error("Can't execute weapon change action. CurrentWeapon is not set.");
      }
      
      if (Soldier.Target == null)
      {
        return AvailabilityResult.Error("Can't execute weapon change action. Target was not specified.");
      }

      // Target is known to be non-null here, which the distance lookup relies on.
      int distance = Soldier.GetDistanceToTarget();
      if (Soldier.CurrentWeapon.CanAttackTarget(distance))
      {
        return AvailabilityResult.Error("Can't execute weapon change action. CurrentWeapon has enough ammo and target is reachable.");
      }

      if (!Soldier.HasSpareWeaponToAttackTarget())
      {
        return AvailabilityResult.Error("Can't execute weapon change action. Soldier does not have spare weapon.");
      }

      return AvailabilityResult.Ok;
    }
  }
}
