/*
 * Draws a spare weapon when the soldier currently holds none, then logs its name. Unlike the
 * change and hide actions, availability does not check the target or distance itself and relies on
 * HasSpareWeaponToAttackTarget.
 */
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Actions
{
  public class WeaponRevealAction : SoldierAction
  {
    public WeaponRevealAction(Soldier soldier, ActionConfig actionConfig)
      : base(soldier, actionConfig)
    {
    }

    public override ActionLog Execute()
    {
      ActionLog log = base.Execute();
      Soldier.RevealWeapon();

      // Read after RevealWeapon, so the name is that of the weapon just revealed.
      log.Parameters.SetParameter(LogKey.Weapon, Soldier.CurrentWeapon.Name);

      return log;
    }

    public override AvailabilityResult IsAvailable()
    {
      if (Soldier.IsDead)
      {
        return AvailabilityResult.Error("Can't execute weapon reveal action. Soldier is dead.");
      }

      if (Soldier.CurrentWeapon != null)
      {
        return AvailabilityResult.Error("Can't execute weapon reveal action. CurrentWeapon is not null.");
      }

      if (!Soldier.HasSpareWeaponToAttackTarget())
      {
        return AvailabilityResult.Error("Can't execute weapon reveal action. Soldier does not have spare weapon.");
      }

      return AvailabilityResult.Ok;
    }
  }
}
