using System.Collections;
using Dranera.PocketTroopers.Common.Simulation;
using UnityEngine;

/// <summary>
/// Turns a soldier on the grid to face a world position within the given time, and finishes when
/// the turn is over.
/// </summary>
public class ChangeRotationAction : BattleAction
{
    private readonly SoldierIdentity actorIdentity;

    private readonly Vector3 targetWorldPosition;

    private readonly float time;

    public ChangeRotationAction(SoldierIdentity actorIdentity, Grid grid, ActionName actionName, Vector3 targetWorldPosition, float time)
        : base(grid, actionName)
    {
        this.actorIdentity = actorIdentity;
        this.targetWorldPosition = targetWorldPosition;
        this.time = time;
    }

    public override void Execute()
    {
        BattleSoldierView actor = grid.GetAliveSoldier(actorIdentity);
        actor.LookAt(targetWorldPosition, time);
        actor.StartCoroutine(FinishAfterTurn());
    }

    private IEnumerator FinishAfterTurn()
    {
        yield return new WaitForSeconds(time);
        OnFinished();
    }
}
