/*
 * Bare-hand attack: offered only while the soldier holds no current weapon. Otherwise it follows
 * the base attack's availability rules and execution flow.
 */
using Dranera.PocketTroopers.GameMechanics.Configuration;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Actions
{
  public class BareHandAttackAction : AttackAction
  {
    public BareHandAttackAction(Soldier soldier, AttackActionConfig actionConfig, SimulationFactorsConfig simulationFactorsConfig)
      : base(soldier, actionConfig, simulationFactorsConfig)
    {
    }

    public override AvailabilityResult IsAvailable()
    {
      if (Soldier.CurrentWeapon != null)
      {
        return AvailabilityResult.Error("Can't execute bare hand attack action. CurrentWeapon is not null.");
      }

      return base.IsAvailable();
    }

    /// <summary>
    /// Left empty, so the base attack's consumption step does nothing for a bare-hand attack.
    /// </summary>
    protected override void ConsumeAttack()
    {
    }
  }
}
