/*
 * Composite action that wraps a gas attack as a single sub-action. It is built from the first
 * entry of the inherited damage queue, so that queue must hold at least one DamageLog.
 */
using Dranera.PocketTroopers.Common.Simulation;

public class GasAttackCompositeAction : SoldierAttackCompositeAction
{
    private const float LOOK_AT_DELTA_TIME = 0.2f;

    public GasAttackCompositeAction(SoldierIdentity actorIdentity, Grid grid, SoldierIdentity targetSoldierIdentity, DamageLog damageLog, ActionName actionName)
        : base(actorIdentity, grid, targetSoldierIdentity, damageLog, actionName, WeaponName.None)
    {
        this.InitializeActionsQueue();
    }

    private void InitializeActionsQueue()
    {
        // Only the first damage log is used, even if the queue holds more.
        DamageLog damageLog = this.damageQueue[0];
        IExecutable action = new GasAttackAction(this.actor.Identity, this.grid, this.victim, damageLog, this.ActionName);
        this.AddSubaction(action);
        Logger.Log(string.Format("Sub-actions flow in {0}:  {1}", this.GetType().Name, action.GetType().Name), "ACTIONS_INITIALIZATION", 2);
    }
}
