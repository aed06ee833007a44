/*
 * Plays one melee attack and applies its damage at the moment the actor's attack animation
 * strikes. Execute hooks the actor's Attacking and AnimationFinished events and starts the attack.
 * At the strike, the first damage item is shown and applied, and the attacker may be healed or
 * given an effect. The victim then either dies or receives its effect and a hit reaction. The
 * action reports finished only after the animation has ended and every victim effect started here
 * has raised Applied, whichever happens last.
 */
using System.Collections.Generic;
using System.Linq;

using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;

using UnityEngine;
using Dranera.PocketTroopers.Common.Utils;

public sealed class InfightingAttackAction : BattleAction
{
    private readonly BattleSoldierView actor;
    private readonly DamageLog damage;
    private readonly BattleSoldierView victim;
    private readonly WeaponName weapon;
    /// <summary>
    /// Set when the actor's animation finishes, not when damage is dealt; it is one of the two
    /// conditions checked by CanFinishAction.
    /// </summary>
    private bool isDamageApplied;
    /// <summary>
    /// Counts victim effects that have started but whose Applied event has not fired yet; it is at
    /// most one per attack, since only one damage item and one effect are used.
    /// </summary>
    private int numberOfNotAppliedEffects;

    public InfightingAttackAction(SoldierIdentity actorIdentity, Grid grid, ActionName actionName, BattleSoldierView victim, DamageLog damage, WeaponName weapon) : base(grid, actionName)
    {
        AssertUtils.NotNull(actorIdentity, "actorIdentity");

        this.actor = grid.GetAliveSoldier(actorIdentity);
        AssertUtils.NotNull(actor, "Actor");

        this.victim = victim;
        this.damage = damage;
        this.weapon = weapon;
    }

    public override void Execute()
    {
        Logger.Log(string.Format("Execute INFIGHTING ATTACK ACTION; Actor - {0}, Victim - {1}",
        actor.Identity, victim.Identity), "ACTIONS_EXECUTION");

        // Both handlers detach themselves on their first call, so each runs once per Execute.
        actor.Attacking += Actor_Attacking;
        actor.AnimationFinished += Actor_AttackEnded;

        actor.StartAttack();
    }

    private void Actor_AttackEnded(AnimatedSoldier actor)
    {
        isDamageApplied = true;
        actor.AnimationFinished -= Actor_AttackEnded;
        // If a victim effect is still pending, finishing is left to NegativeEffect_Applied.
        if (CanFinishAction())
            this.OnFinished();
    }

    private void Actor_Attacking(AnimatedSoldier actor)
    {
        // Detaching before applying keeps a repeated Attacking event from dealing damage twice.
        actor.Attacking -= Actor_Attacking;
        ApplyDamage();
    }

    private bool CanFinishAction()
    {
        return numberOfNotAppliedEffects == 0 && isDamageApplied;
    }

    private void ApplyDamage()
    {
        // Only the first item of the log is used; an empty log counts as a miss.
        var damageLogItemstems = new List<DamageLogItem>(damage.Items);

        if (damageLogItemstems.Count == 0)
            BattleHintHelper.ShowMissHint(victim.transform);
        else
        {
            var damageItem = damageLogItemstems.First();

            BattleHintHelper.ShowDamageHint(victim.transform, damageItem);

            victim.ApplyDamage(damageItem.Amount);
            HealAttacker(damageItem.AttackerAddHealthAmount);

            if (actor != null)
            {
                // Only AfghanSyndrome yields an attacker effect; any other non-None value, victim
                // effects included, only logs a warning.
                foreach (var effect in new[] { damageItem.Effect })
                    ApplyAttackerEffect(effect);
            }
            // A mortal hit removes the victim from the grid before the death animation and skips
            // victim effects, so the pending count stays zero and the action ends with the actor's
            // animation.
            if (damageItem.IsMortal)
            {
                grid.RemoveSoldier(victim.Identity);
                victim.SufferingDeath(weapon, damageItem.IsCritical);
            }
            else
            {
                foreach (var effect in new[] { damageItem.Effect })
                {
                    ApplyVictimEffect(effect, victim);
                }

                victim.Suffer(weapon, damageItem.IsCritical);
            }
        }
    }

    private void HealAttacker(int healAmount)
    {
        if (healAmount > 0)
        {
            actor.Heal(healAmount);

            var regenerationEffect = new RegenerationEffect(actor);
            regenerationEffect.Apply();
        }
    }

    private void ApplyAttackerEffect(DamageItemEffect effectType)
    {
        if (effectType == DamageItemEffect.None)
            return;

        Effect effect = null;

        switch (effectType)
        {
            case DamageItemEffect.AttackerHasAfghanSyndrome: 
                effect = new AfghanSyndromeEffect(actor);
                break;
        }

        if (effect == null)
        {
            Logger.LogWarning(string.Format("Effect {0} is not implemented yet.", effectType), "ACTIONS_EXECUTION");
            return;
        }

        effect.Apply();
    }

    private void ApplyVictimEffect(DamageItemEffect effectType, BattleSoldierView targetSoldier)
    {
        if (effectType == DamageItemEffect.None)
            return;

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
                // Slowdown returns before the null check, so it logs no warning and nothing is
                // counted.
                return;
            case DamageItemEffect.Resistance:
                effect = new ResistanceEffect(targetSoldier);
                break;
            
            case DamageItemEffect.Poison: 
                effect = new PoisonEffect(targetSoldier);
                break;
            case DamageItemEffect.Panic: 
                effect = new PanicEffect(targetSoldier);
                break;
            case DamageItemEffect.Bleeding: 
                effect = new BleedingEffect(targetSoldier);
                break;
            case DamageItemEffect.HolyFire: 
                effect = new HolyFireEffect(targetSoldier);
                break;
            case DamageItemEffect.Invisible: 
                effect = new InvisibilityEffect(targetSoldier);
                break;
        }

        if (effect == null)
        {
            Logger.LogWarning(string.Format("Effect {0} is not implemented yet.", effectType), "ACTIONS_EXECUTION");
            return;
        }

        // The effect is counted before subscribing and applying, so an effect that raises Applied
        // during Apply still finds the count raised and brings it back to zero.
        numberOfNotAppliedEffects++;
        effect.Applied += this.NegativeEffect_Applied;
        effect.Apply();
    }

    private void NegativeEffect_Applied(Effect effect)
    {
        effect.Applied -= this.NegativeEffect_Applied;
        numberOfNotAppliedEffects--;

        // Example: with one pending effect, the animation end sets the flag but the count is 1, so
        // nothing happens; when the effect reports Applied the count drops to 0 and the action
        // finishes. If the effect reports first, the animation end finishes the action instead.
        if (CanFinishAction())
            this.OnFinished();
    }
}
