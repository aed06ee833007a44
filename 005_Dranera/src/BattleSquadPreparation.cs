using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common.Simulation;

/// <summary>
/// The time the player has to prepare the squad for the next wave, and the refills of its
/// consumables. A refill is sent to the server; when it succeeds the squad's consumable is
/// refilled and ConsumableRefilled is raised.
/// </summary>
public class BattleSquadPreparation
{
    private readonly SquadInfo squadInfo;

    private readonly BattlePreparationTimer timer;

    private readonly IBattlePreparationComponent preparationComponent;

    public BattleSquadPreparation(SquadInfo squadInfo, BattlePreparationTimer timer, IBattlePreparationComponent preparationComponent)
    {
        this.squadInfo = squadInfo;
        this.timer = timer;
        this.preparationComponent = preparationComponent;
        timer.ProcessCompleted += Timer_ProcessCompleted;
    }

    public event Action PreparationTimeElapsed;

    public event Action ConsumableRefilled;

    public ITimerInfo Timer
    {
        get { return timer; }
    }

    public void RefillBattleAirStrikes()
    {
        Refill(preparationComponent.RefillAirStrike(), squadInfo.AirStrikeAction);
    }

    public void RefillBattleHealings()
    {
        Refill(preparationComponent.RefillHealings(), squadInfo.HealingAction);
    }

    public void RefillBattleResurrections()
    {
        Refill(preparationComponent.RefillReanimations(), squadInfo.ResurrectionAction);
    }

    private void Refill(IAsyncOperation<EventArgs> operation, BattleConsumableAction consumableAction)
    {
        operation.Succeeded += args =>
        {
            consumableAction.Refill();
            Raise(ConsumableRefilled);
        };
        operation.Send();
    }

    private void Timer_ProcessCompleted(Runnable runnable)
    {
        Raise(PreparationTimeElapsed);
    }

    private static void Raise(Action handler)
    {
        if (handler != null)
        {
            handler();
        }
    }
}
