using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;

/// <summary>
/// The fatal knife attack: the actor runs up to the victim, strikes the fatal blow and runs back
/// to its cell.
/// </summary>
public class KnifeFatalAttackCompositeAction : SoldierAttackCompositeAction
{
    private const float RUNNING_UP_TIME = 0.8f;

    public KnifeFatalAttackCompositeAction(BattleSoldierView actor, BattleSoldierView victim, Grid grid, Position actorPosition, Position victimPosition, DamageLog damageLog, ActionName actionName)
        : base(actor.Identity, grid, victim.Identity, damageLog, actionName, WeaponName.Knife)
    {
        AddSubaction(new MoveAction(actor.Identity, grid, victimPosition, RUNNING_UP_TIME, ActionName.None, true));
        AddSubaction(new InfightingFatalAttackAction(actor.Identity, grid, actionName, victim, damageLog, WeaponName.Knife));
        AddSubaction(new MoveAction(actor.Identity, grid, actorPosition, 0f, ActionName.None, false));
    }
}
