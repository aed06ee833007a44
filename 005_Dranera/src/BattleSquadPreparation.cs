using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;

/// <summary>
/// The time the player has to prepare the squad for the next wave, the preparation's actions
/// (healing, resurrection, the air strike) and the refills of its consumables. Each is sent to the
/// server; when it succeeds the player's squad takes the change the server made, and a refill
/// raises ConsumableRefilled.
/// </summary>
public class BattleSquadPreparation
{
    private readonly BattleSquad squad;

    private readonly BattlePreparationTimer timer;

    private readonly IBattlePreparationComponent preparationComponent;

    public BattleSquadPreparation(BattleSquad squad, BattlePreparationTimer timer, IBattlePreparationComponent preparationComponent)
    {
        this.squad = squad;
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
        Refill(preparationComponent.RefillAirStrike(), squadInfo => squadInfo.AirStrikeAction);
    }

    public void RefillBattleHealings()
    {
        Refill(preparationComponent.RefillHealings(), squadInfo => squadInfo.HealingAction);
    }

    public void RefillBattleResurrections()
    {
        Refill(preparationComponent.RefillReanimations(), squadInfo => squadInfo.ResurrectionAction);
    }

    public void HealSoldier(SoldierIdentity soldierIdentity)
    {
        Prepare(preparationComponent.HealSoldier(soldierIdentity.Id), squadInfo => Restore(squadInfo.GetSoldier(soldierIdentity), squadInfo.HealingAction)).Send();
    }

    public void ReanimateSoldier(SoldierIdentity soldierIdentity)
    {
        Prepare(preparationComponent.ReanimateSoldier(soldierIdentity.Id), squadInfo => Restore(squadInfo.GetSoldier(soldierIdentity), squadInfo.ResurrectionAction)).Send();
    }

    /// <summary>
    /// The server keeps the strike's damage and area; the client needs only its target.
    /// </summary>
    public void SetAirStrike(SoldierIdentity targetIdentity)
    {
        Prepare(preparationComponent.SetAirStrike(targetIdentity.Id), squadInfo =>
        {
            squadInfo.AirStrikeAction.Consume();
            squadInfo.SetAirStrike(targetIdentity, 0, 0);
        }).Send();
    }

    public void ResetAirStrike()
    {
        Prepare(preparationComponent.ResetAirStrike(), squadInfo =>
        {
            squadInfo.ResetAirStrike();
            squadInfo.AirStrikeAction.AddOne();
        }).Send();
    }

    private void Refill(IAsyncOperation<EventArgs> operation, Func<SquadInfo, BattleConsumableAction> getConsumableAction)
    {
        Prepare(operation, squadInfo => getConsumableAction(squadInfo).Refill()).Succeeded += args => Raise(ConsumableRefilled);
        operation.Send();
    }

    /// <summary>
    /// When the operation succeeds, the change is made to the squad's info as the server made it,
    /// and the squad takes it.
    /// </summary>
    private IAsyncOperation<EventArgs> Prepare(IAsyncOperation<EventArgs> operation, Action<SquadInfo> change)
    {
        operation.Succeeded += args =>
        {
            change(squad.SquadInfo);
            squad.TakePreparation();
        };
        return operation;
    }

    /// <summary>
    /// A healed or resurrected soldier stands at its full health, and the consumable falls by one.
    /// </summary>
    private static void Restore(SoldierInfo soldier, BattleConsumableAction consumableAction)
    {
        consumableAction.Consume();
        soldier.IsDead = false;
        soldier.FatalWound = WoundName.None;
        soldier.Health = soldier.MaxHealth;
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
