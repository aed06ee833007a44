/*
 * Puts the current weapon away when it cannot be used on the target. Soldier.DropWeapon runs after
 * the base execution step builds the log, and no weapon name is logged.
 */
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Actions
{
  public class WeaponHideAction : SoldierAction
  {
    public WeaponHideAction(Soldier soldier, ActionConfig config)
      : base(soldier, config)
    {
    }

    public override ActionLog Execute()
    {
      ActionLog log = base.Execute();
      Soldier.DropWeapon();

      return log;
    }

    public override AvailabilityResult IsAvailable()
    {
      if (Soldier.IsDead)
      {
        return AvailabilityResult.Error("Can't execute weapon hide action. Soldier is dead.");
      }

      if (Soldier.CurrentWeapon == null)
      {
        return AvailabilityResult.Error("Can't execute weapon hide action. CurrentWeapon is null.");
      }

      // Checked before the distance lookup below, which needs a target.
      if (Soldier.Target == null)
      {
        return AvailabilityResult.Error("Can't execute weapon hide action. Target was not specified.");
      }

      int distance = Soldier.GetDistanceToTarget();
      // Only the minimum range is compared. With MinAttackRange 3 and distance 2, 3 <= 2 is false,
      // so hiding is allowed even though the weapon can attack.
      if (Soldier.CurrentWeapon.CanAttack && Soldier.CurrentWeapon.MinAttackRange <= distance)
      {
        return AvailabilityResult.Error("Can't execute weapon hide action. Weapon can attack and target can be reached.");
      }

      return AvailabilityResult.Ok;
    }
  }
}
