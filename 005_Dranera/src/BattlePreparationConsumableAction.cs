using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;

/// <summary>
/// A consumable of the battle preparation (healings, resurrections, air strikes, friend help):
/// the consumable action facade of a squad, with its count and refill price.
/// </summary>
public class BattlePreparationConsumableAction : ConsumableActionFacade
{
    public BattlePreparationConsumableAction(BattleConsumableAction consumableAction, Money refillPrice)
        : base(consumableAction, refillPrice)
    {
    }
}
