using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;

/// <summary>
/// The fatal shocker attack: the actor runs up to the victim, strikes the fatal blow and runs back
/// to its cell.
/// </summary>
public class ShockerFatalAttackCompositeAction : SoldierAttackCompositeAction
{
    private const float RUNNING_UP_TIME = 0.8f;

    public ShockerFatalAttackCompositeAction(BattleSoldierView actor, BattleSoldierView victim, Grid grid, Position actorPosition, Position victimPosition, DamageLog damageLog, ActionName actionName)
        : base(actor.Identity, grid, victim.Identity, damageLog, actionName, WeaponName.Shocker)
    {
        AddSubaction(new MoveAction(actor.Identity, grid, victimPosition, RUNNING_UP_TIME, ActionName.None, true));
        AddSubaction(new InfightingFatalAttackAction(actor.Identity, grid, actionName, victim, damageLog, WeaponName.Shocker));
        AddSubaction(new MoveAction(actor.Identity, grid, actorPosition, 0f, ActionName.None, false));
    }
}
