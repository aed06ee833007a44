/*
 * Exposes a battle consumable action's counts and its consume and refill availability, together
 * with a fixed refill price. Without an action it reports zero counts and false flags.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;
using JetBrains.Annotations;

[UsedImplicitly]
public class ConsumableActionFacade
{
    protected BattleConsumableAction consumableAction;

    public ConsumableActionFacade(BattleConsumableAction consumableAction, Money refillPrice)
    {
        this.consumableAction = consumableAction;

        RefillPrice = refillPrice;
    }

    public virtual int Count { get { return consumableAction == null ? 0 : consumableAction.CurrentCount; } }

    public virtual int MaxCount { get { return consumableAction == null ? 0 : consumableAction.MaxCount; } }

    public virtual bool CanConsume { get { return consumableAction == null ? false : consumableAction.CanConsume(); } }

    public virtual bool CanRefill
    {
        // Refilling also requires a positive maximum, so an action with MaxCount 0 is never
        // reported as refillable.
        get { return consumableAction == null ? false : consumableAction.CanRefill() && consumableAction.MaxCount > 0; }
    }

    public virtual Money RefillPrice { get; private set; }
}
