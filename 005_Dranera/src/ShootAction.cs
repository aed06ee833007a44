using Dranera.PocketTroopers.Common.Simulation;

/// <summary>
/// An attack shown from where the actor stands: the actor turns to the victim and attacks; when
/// the attack lands every soldier in the damage log takes its damage, shows its hint and suffers
/// or dies. A log without items is a miss. The action finishes after the attack animation and the
/// effects it started.
/// </summary>
public class ShootAction : SoldierAttackAction
{
    private const float LOOK_AT_TIME = 0.2f;

    public ShootAction(SoldierIdentity actorIdentity, Grid grid, ActionName actionName, BattleSoldierView victim, DamageLog damageLog, WeaponName weapon)
        : base(actorIdentity, grid, actionName, victim, damageLog, weapon)
    {
    }

    public override void Execute()
    {
        Logger.Log(string.Format("Execute SHOOT ACTION {0} with {1}; Actor - {2}, Victim - {3}", ActionName, Weapon, Actor.Identity, Victim.Identity), "ACTIONS_EXECUTION", 2);
        Actor.LookAt(Victim.transform.position, LOOK_AT_TIME);
        Actor.Attacking += Actor_Attacking;
        Actor.AnimationFinished += Actor_AnimationFinished;
        Actor.StartAttack();
    }

    private void Actor_Attacking(AnimatedSoldier soldier)
    {
        Actor.Attacking -= Actor_Attacking;

        bool isMiss = true;
        foreach (DamageLogItem damageItem in DamageLog.Items)
        {
            // A soldier killed by an earlier shot of the same burst is no longer on the grid.
            BattleSoldierView target = grid.GetAliveSoldier(damageItem.SoldierId);
            if (target == null)
            {
                continue;
            }

            isMiss = false;
            BattleHintHelper.ShowDamageHint(target.transform, damageItem);
            target.ApplyDamage(damageItem.Amount);
            if (damageItem.IsMortal)
            {
                grid.RemoveSoldier(target.Identity);
                target.SufferingDeath(Weapon, damageItem.IsCritical);
            }
            else
            {
                ApplyNegativeEffect(damageItem.Effect, target);
                target.Suffer(Weapon, damageItem.IsCritical);
            }
        }

        if (isMiss)
        {
            BattleHintHelper.ShowMissHint(Victim.transform);
        }
    }

    private void Actor_AnimationFinished(AnimatedSoldier soldier)
    {
        Actor.AnimationFinished -= Actor_AnimationFinished;
        attackAnimationFinished = true;

        if (CanFinishAction())
        {
            OnFinished();
        }
    }
}
