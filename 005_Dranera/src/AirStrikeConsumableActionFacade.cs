/*
 * Adds a refill price to a battle consumable action for the preparation phase, and allows the air
 * strike to be used while the squad already has a strike target.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;

public class AirStrikeConsumableActionFacade : BattlePreparationConsumableAction
{
    private readonly BattleSquad battleSquad;

    public AirStrikeConsumableActionFacade(
        Dranera.PocketTroopers.Common.Simulation.BattleConsumableAction consumableAction,
        BattleSquad battleSquad, Money refillPrice) 
      : base(consumableAction, refillPrice)
    {
        this.battleSquad = battleSquad;
    }

    public override bool CanConsume
    {
        get
        {
            bool isHasStrikeTarget = battleSquad.AirStrikeTarget != null;
            // This reduces to: the wrapped action can consume, or a target is set.
            return consumableAction.CanConsume() || (isHasStrikeTarget && !consumableAction.CanConsume());
        }
    }
}
