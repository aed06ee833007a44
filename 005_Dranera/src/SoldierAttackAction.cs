/*
 * Base for attack actions that finish only when three conditions hold: the attack animation has
 * ended, every negative effect it started has been applied, and no sufferers remain. The
 * constructor resolves the actor from the grid. ApplyNegativeEffect creates an effect for a damage
 * type and counts it until its Applied event arrives, and NegativeEffect_Applied decrements the
 * count and finishes the action if it can.
 */
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.Common.Utils;

public abstract class SoldierAttackAction : BattleAction
{
    /// <summary>
    /// Incremented per started effect and decremented when that effect reports it was applied.
    /// </summary>
    protected int numberOfNotFinishedEffects;

    /// <summary>
    /// This class only reads this value, in CanFinishAction.
    /// </summary>
    protected int numberOfSuffersNotFinished;

    protected bool attackAnimationFinished;

    protected SoldierAttackAction(SoldierIdentity actorIdentity, Grid grid, ActionName actionName, BattleSoldierView victim, DamageLog damageLog, WeaponName attackWeapon)
        : base(grid, actionName)
    {
        AssertUtils.NotNull(actorIdentity, "actorIdentity");
        // The actor must be alive on the grid when the action is built. The assert fails
        // otherwise.
        this.Actor = grid.GetAliveSoldier(actorIdentity);
        AssertUtils.NotNull(this.Actor, "Actor");
        this.Victim = victim;
        this.DamageLog = damageLog;
        this.Weapon = attackWeapon;
    }

    protected BattleSoldierView Actor { get; private set; }

    protected DamageLog DamageLog { get; private set; }

    protected BattleSoldierView Victim { get; private set; }

    protected WeaponName Weapon { get; private set; }

    public abstract override void Execute();

    protected void ApplyNegativeEffect(DamageItemEffect effectType, BattleSoldierView targetSoldier)
    {
        // None, Slowdown and unlisted values start no effect and leave the counter unchanged.
        if (effectType == DamageItemEffect.None)
        {
            return;
        }

        Effect effect = null;
        switch (effectType)
        {
            case DamageItemEffect.Burning:
                effect = new BurningEffect(targetSoldier);
                break;
            case DamageItemEffect.Blindness:
                effect = new BlindnessEffect(targetSoldier);
                break;
            case DamageItemEffect.Deafen:
                effect = new DeafenEffect(targetSoldier);
                break;
            case DamageItemEffect.Weakness:
                effect = new WeaknessEffect(targetSoldier);
                break;
            case DamageItemEffect.Defenseless:
                effect = new DefenselessEffect(targetSoldier);
                break;
            case DamageItemEffect.Slowdown:
                return;
            case DamageItemEffect.Resistance:
                effect = new ResistanceEffect(targetSoldier);
                break;
        }

        if (effect == null)
        {
            Logger.LogWarning(string.Format("BUG: Effect {0} is not implemented yet. Do not use this effect yet.", effectType), "UNGROUPED");
            return;
        }

        // Counting before Apply keeps the total correct even if Applied fires during Apply.
        this.numberOfNotFinishedEffects++;
        effect.Applied += this.NegativeEffect_Applied;
        effect.Apply();
    }

    protected virtual bool CanFinishAction()
    {
        bool animationFinished = this.attackAnimationFinished;
        // With the animation finished, one pending effect keeps the action open until
        // NegativeEffect_Applied brings the count to zero.
        bool isEffectsFinished = this.numberOfNotFinishedEffects == 0;
        bool isSuffersFinished = this.numberOfSuffersNotFinished == 0;

        return animationFinished && isEffectsFinished && isSuffersFinished;
    }

    private void NegativeEffect_Applied(Effect effect)
    {
        // Each effect is counted once, so the handler detaches before decrementing.
        effect.Applied -= this.NegativeEffect_Applied;

        this.numberOfNotFinishedEffects--;
        if (this.CanFinishAction())
        {
            this.OnFinished();
        }
    }
}
