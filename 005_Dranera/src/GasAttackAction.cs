/*
 * Gas attack action in which the actor faces the victim, plays the gas animation and emits a
 * FartEffect on itself. When that effect reports it was applied, every soldier in the damage log
 * receives its negative effect. The action finishes through CanFinishAction once the animation has
 * ended and no counted effects are still pending.
 */
using Dranera.PocketTroopers.Common.Simulation;
using UnityEngine;
using Dranera.PocketTroopers.Common.Utils;

public class GasAttackAction : SoldierAttackAction
{
    private const float LOOK_AT_DELTA_TIME = 0.2f;

    /// <summary>
    /// Passes WeaponName.None, because this attack is not tied to a weapon.
    /// </summary>
    public GasAttackAction(SoldierIdentity actorIdentity, Grid grid, BattleSoldierView victim, DamageLog damageLog, ActionName actionName)
        : base(actorIdentity, grid, actionName, victim, damageLog, WeaponName.None)
    {
    }

    public override void Execute()
    {
        Logger.Log(string.Format("Execute GAS ATTACK ACTION; Actor - {0}, Victim - {1}", this.Actor.Identity, Victim.Identity), "ACTIONS_EXECUTION", 2);
        this.Actor.LookAt(this.Victim.transform.position, LOOK_AT_DELTA_TIME);

        Debug.LogWarning("Execute");
        // Subscribes before starting the animation so that its end event cannot be missed.
        this.Actor.AnimationFinished += this.Actor_GasAttackEnded;
        this.Actor.GasAttack();

        FartEffect fart = new FartEffect(this.Actor);
        // The damage effects wait for this visual effect to start, not for the animation to end.
        fart.Applied += this.Effect_Applied;
        fart.Apply();
    }

    private void Actor_GasAttackEnded(AnimatedSoldier obj)
    {
        this.Actor.AnimationFinished -= this.Actor_GasAttackEnded;
        this.attackAnimationFinished = true;

        if (this.CanFinishAction())
        {
            this.OnFinished();
        }
    }

    private void Effect_Applied(Effect effect)
    {
        effect.Applied -= this.Effect_Applied;

        this.ApplyDamage();
    }
    
    protected void ApplyDamage()
    {
        // Each log item names a soldier that must still be alive on the grid. The assert fails
        // otherwise.
        var suffers = this.DamageLog.Items;
        foreach (DamageLogItem attacked in suffers)
        {
            BattleSoldierView targetSoldier = this.grid.GetAliveSoldier(attacked.SoldierId);
            AssertUtils.NotNull(targetSoldier, "targetSoldier");

            this.ApplyNegativeEffect(attacked.Effect, targetSoldier);
        }
    }
}
