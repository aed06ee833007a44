/*
 * Builds the sub-action queue for one melee attack: the victim turns toward the actor, the actor
 * runs to the victim's cell, the attack plays, and the actor runs back. The queue is built in the
 * constructor from the base class's damageQueue, which must hold exactly one damage log with at
 * most one item. A fatal item swaps the ordinary attack for a weapon-specific fatal composite, and
 * no moves are queued around it. CombineWithAction folds a second attack by the same actor on the
 * same victim with the same weapon into this queue, keeping a single run-up and a single run-off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;
using UnityEngine;

/// <summary>
/// Represents a composition of InfighingAttack, MoveAction and ChangeRotationAction IExecutables.
/// </summary>
public class InfightingAttackCompositeAction : SoldierAttackCompositeAction
{
    /// <summary>
    /// The actor's starting cell; the victim turns toward it, and the actor returns to it after
    /// striking.
    /// </summary>
    private readonly Position actorPosition;
    /// <summary>
    /// The victim's cell, which the actor runs to before striking.
    /// </summary>
    private readonly Position victimPosition;

    public InfightingAttackCompositeAction(SoldierIdentity actorIdentity, Grid grid, SoldierIdentity targetSoldierIdentity, Position actorPosition, Position victimPosition, DamageLog damageLog, ActionName actionName, WeaponName weapon) : base(actorIdentity, grid, targetSoldierIdentity, damageLog, actionName, weapon)
    {
        this.actorPosition = actorPosition;
        this.victimPosition = victimPosition;

        // The queue is built during construction and relies on damageQueue, actor and victim
        // already being set by the base constructor.
        InitializeActionsQueue();
    }

    public Position ActorPosition { get { return actorPosition; } }

    public Position VictimPosition { get { return victimPosition; } }

    /// <summary>
    /// Only another InfightingAttackCompositeAction with the same weapon, actor identity and victim
    /// identity can merge into this one.
    /// </summary>
    public override bool CanCombineWithAction(ICombinableAction action)
    {
        var otherAction = action as InfightingAttackCompositeAction;
        if (otherAction == null)
            return false;

        if (otherAction.Weapon != weapon)
            return false;

        if (otherAction.ActorId != actor.Identity)
            return false;

        if (otherAction.VictimId != victim.Identity)
            return false;

        return true;
    }

    public override void CombineWithAction(ICombinableAction action)
    {
        if (!CanCombineWithAction(action))
            throw new NotSupportedException(string.Format("Cannot combine action {0} with {1}.", GetType().Name, action.GetType().Name));

        InfightingAttackCompositeAction infightingAttackCompositeAction = (InfightingAttackCompositeAction)action;
        List<BattleAction> otherSubactionsQueue = infightingAttackCompositeAction.SubactionsQueue;

        Logger.Log(string.Format("Start combining InfightingAttacks. Actions to merge count: {0}", 
            otherSubactionsQueue.Count), "POSTPROCESSOR");

        // Try to cut "running off" part of actions.

        RemoveSubaction(SubactionsQueue.Count - 1);

        // The line above drops this queue's last entry, the run-off move of a non-fatal attack.
        // The other queue's ChangeRotationAction and MoveAction entries, matched by exact type,
        // are skipped, so only its attacks and any other entries are appended.
        foreach (var otherSubaction in otherSubactionsQueue)
        {
            var otherSubactionType = otherSubaction.GetType();
            if (otherSubactionType == typeof(MoveAction) || otherSubactionType == typeof(ChangeRotationAction))
                continue;

            Logger.Log(string.Format("Add action of type {0} in the sub-actions' queue", 
                otherSubaction.GetType()), "POSTPROCESSOR");

            AddSubaction(otherSubaction);
        }

        // Add "running off" part of actions.

        var lastSubaction = otherSubactionsQueue[otherSubactionsQueue.Count - 1];
        // The other queue's last entry, its run-off move, is re-added so a single run-off closes
        // the merged queue. Example: [Rotate, Move, Attack, Move] merged with the same shape gives
        // [Rotate, Move, Attack, Attack, Move].
        AddSubaction(lastSubaction);
    }

    private void InitializeActionsQueue()
    {
        IExecutable[] attackActions = CreateAttackActions();

        InitializeQueue(attackActions);
    }

    private IExecutable[] CreateAttackActions()
    {
        // Hand based actions could not be combined in one.
        if (damageQueue.Count != 1)
            throw new InvalidOperationException("Attack weapon action does not support combined damages.");
            
        // The check above fixes the array length at one, so the loop runs once.
        IExecutable[] resultActions = new IExecutable[damageQueue.Count];
        for (int i = 0; i < damageQueue.Count; i++)
        {
            DamageLog atackDamage = damageQueue[i];
            var damageLogItemstems = new List<DamageLogItem>(atackDamage.Items);
            if (damageLogItemstems.Count() > 1)
                throw new InvalidOperationException("Damage Log contains more than one item. It's incorrect in hand based attack.");

            // Whether the blow is fatal is decided by IsFatal on the single item; a fatal blow
            // becomes a weapon-specific composite instead of an ordinary attack.
            bool fatal = false;
            foreach (var damageLogItem in damageLogItemstems)
                if (damageLogItem.IsFatal)
                    fatal = true;

            if (fatal)
            {
                resultActions[i] = CreateFatalAttackAction(atackDamage, weapon);
            }
            else
            {
                resultActions[i] = new InfightingAttackAction(actor.Identity, grid,
                    ActionName,
                    victim,
                    damageQueue[i],
                    weapon
                    );
            }
        }

        return resultActions;
    }

    private void InitializeQueue(IExecutable[] attackActions)
    {
        // Set at the first ordinary InfightingAttackAction. The run-off is queued after the last
        // element only when the run-up was queued, so a fatal composite gets neither move.
        bool infightFlowHasBeenCompleted = false;

        string infightingLogSequence = string.Format(
            "Sub-actions flow in {0}:  ", GetType().Name);

        for (int i = 0; i < attackActions.Length; i++)
        {
            if (!infightFlowHasBeenCompleted && attackActions[i] is InfightingAttackAction)
            {
                EnqueueRunningUpFlow();

                infightingLogSequence += "ChangeRotationAction -> MoveAction";

                infightFlowHasBeenCompleted = true;
            }

            AddSubaction(attackActions[i]);

            infightingLogSequence += string.Format("{0}, weapon: {1} -> ", attackActions[i].GetType().Name, weapon);

            if (infightFlowHasBeenCompleted && i == attackActions.Length - 1)
            {
                EnqueueRunningOffFlow();

                infightingLogSequence += "MoveAction";
            }
        }

        infightingLogSequence += "End";

        Logger.Log(infightingLogSequence, "ACTIONS_INITIALIZATION");
    }

    private void EnqueueRunningUpFlow()
    {
        Vector3 actorWorldPosition = grid.GetCellPositionByCoords(actorPosition);

        // The victim turns toward the actor's world position first, and then the actor runs to the
        // victim's cell.
        IExecutable runningUpRotationAction = new ChangeRotationAction(victim.Identity, grid, ActionName.None, actorWorldPosition, 0.5f);

        AddSubaction(runningUpRotationAction);

        IExecutable runningUpAction = new MoveAction(actor.Identity, grid, victimPosition, 0.8f, ActionName.None, true);

        AddSubaction(runningUpAction);
    }

    private void EnqueueRunningOffFlow()
    {
        // Returns the actor to its starting cell.
        IExecutable runningOffAction = new MoveAction(actor.Identity, grid, actorPosition, 0f, ActionName.None, false);
        AddSubaction(runningOffAction);
    }

    /// <summary>
    /// Knife and Shocker map to their fatal composites, which are always named
    /// ActionName.FatalAttack; any other weapon logs a warning and returns null.
    /// </summary>
    protected IExecutable CreateFatalAttackAction(DamageLog damageLog, WeaponName attackWeapon)
    {
        Logger.Log(string.Format("Attack is FATAL with {0}, soldier - {1}",
            attackWeapon, actor.Identity), "ACTIONS_INITIALIZATION");

        switch (attackWeapon)
        {
            case WeaponName.Knife:
                return new KnifeFatalAttackCompositeAction(actor, victim, grid, actorPosition, victimPosition, damageLog, ActionName.FatalAttack);
            case WeaponName.Shocker:
                return new ShockerFatalAttackCompositeAction(actor, victim, grid, actorPosition, victimPosition, damageLog, ActionName.FatalAttack);
        }

        Logger.LogWarning(string.Format("FATAL ATTACK with {0} is not implemented!! Soldier - {1}",
            attackWeapon, actor.Identity), "ACTIONS_INITIALIZATION");

        return null;
    }
}
