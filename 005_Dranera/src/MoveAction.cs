using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;
using UnityEngine;

/// <summary>
/// Walks a soldier to a cell within the given time. A run-up stops in front of the cell, where
/// another soldier stands, and leaves the soldier's own cell unchanged; any other move makes the
/// cell the soldier's new place.
/// </summary>
public class MoveAction : BattleAction
{
    private readonly SoldierIdentity actorIdentity;

    private readonly Position targetPosition;

    private readonly float time;

    private readonly bool stopInFrontOfTarget;

    public MoveAction(SoldierIdentity actorIdentity, Grid grid, Position targetPosition, float time, ActionName actionName, bool stopInFrontOfTarget)
        : base(grid, actionName)
    {
        this.actorIdentity = actorIdentity;
        this.targetPosition = targetPosition;
        this.time = time;
        this.stopInFrontOfTarget = stopInFrontOfTarget;
    }

    public override void Execute()
    {
        BattleSoldierView actor = grid.GetAliveSoldier(actorIdentity);
        Vector3 target = grid.GetCellPositionByCoords(targetPosition);
        if (stopInFrontOfTarget)
        {
            Vector3 direction = target - actor.transform.position;
            target -= direction.normalized * Mathf.Min(direction.magnitude, grid.CellSize * 0.5f);
        }
        else
        {
            actor.Soldier.Position = targetPosition;
        }

        actor.LookAt(target, 0f);
        actor.MoveTo(target, time, OnFinished);
    }
}
