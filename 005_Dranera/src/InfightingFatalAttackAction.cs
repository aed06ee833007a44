/*
 * Plays a finishing melee blow. Execute hooks the actor's Attacking and AnimationFinished events,
 * then starts the victim's fatal-suffering animation and the actor's fatal attack. At the strike,
 * the first damage item is shown and applied, the attacker is healed if the item carries health,
 * and the victim's negative effects are discarded. When the actor's animation ends, the victim is
 * removed from the grid and the action finishes. Each handler detaches itself, so each runs once
 * per Execute.
 */
using System.Collections.Generic;

using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;

using UnityEngine;
using Dranera.PocketTroopers.Common.Utils;

public sealed class InfightingFatalAttackAction : BattleAction
{
    private readonly BattleSoldierView victim;
    private readonly DamageLog damageLog;
    private readonly WeaponName weapon;
    private readonly BattleSoldierView actor;

    public InfightingFatalAttackAction(SoldierIdentity actorIdentity, Grid grid, 
        ActionName actionName, BattleSoldierView victim, DamageLog damageLog, WeaponName weaponName): base(grid, actionName)
    {
        AssertUtils.NotNull(actorIdentity, "actorIdentity");

        actor = grid.GetAliveSoldier(actorIdentity);
        AssertUtils.NotNull(actor, "Actor");

        this.victim = victim;
        this.damageLog = damageLog;
        this.weapon = weaponName;
    }

    public override void Execute()
    {
        Logger.Log(string.Format("Execute FATAL ATTACK ACTION, parameter - {0}; Actor - {1}, VIctim - {2}", weapon, actor.Identity, victim.Identity), "ACTIONS_EXECUTION");

        actor.Attacking += Actor_Attacking;
        actor.AnimationFinished += Actor_AnimationFinished;
        victim.SufferFromFatalAttack(weapon);
        actor.FatalAttack(weapon);
    }

    private void Actor_AnimationFinished(AnimatedSoldier actor)
    {
        // The field this.actor is used here because the parameter shares its name.
        this.actor.AnimationFinished -= Actor_AnimationFinished;
        // Unlike a mortal ordinary attack, the victim leaves the grid only after the actor's
        // animation ends.
        grid.RemoveSoldier(victim.Identity);
        OnFinished();
    }

    private void Actor_Attacking(AnimatedSoldier actor)
    {
        this.actor.Attacking -= Actor_Attacking;

        var damageItemList = new List<DamageLogItem>(damageLog.Items);

        // The damage log must hold at least one item, and only the first one is applied.
        ApplyAttackToVictim(damageItemList[0]);
    }

    private void ApplyAttackToVictim(DamageLogItem damageItem)
    {
        BattleHintHelper.ShowDamageHint(victim.transform, damageItem);

        victim.ApplyDamage(damageItem.Amount);
        HealAttacker(damageItem.AttackerAddHealthAmount);
            
        victim.DiscardAllNegativeEffects();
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
}
