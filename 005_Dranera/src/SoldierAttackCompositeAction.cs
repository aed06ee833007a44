using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.Common.Utils;
using Dranera.Unity.Actions;

/// <summary>
/// An attack of one soldier on another made of sub-actions (turns, moves, blows) that run one
/// after another. Subclasses fill the queue; two composites may be merged into one before they
/// run.
/// </summary>
public abstract class SoldierAttackCompositeAction : BattleAction, ICombinableAction
{
    protected readonly BattleSoldierView actor;

    protected readonly BattleSoldierView victim;

    protected readonly List<DamageLog> damageQueue = new List<DamageLog>();

    protected readonly WeaponName weapon;

    protected SoldierAttackCompositeAction(SoldierIdentity actorIdentity, Grid grid, SoldierIdentity targetSoldierIdentity, DamageLog damageLog, ActionName actionName, WeaponName weapon)
        : base(grid, actionName)
    {
        AssertUtils.NotNull(actorIdentity, "actorIdentity");
        actor = grid.GetAliveSoldier(actorIdentity);
        AssertUtils.NotNull(actor, "actor");
        victim = grid.GetAliveSoldier(targetSoldierIdentity);
        AssertUtils.NotNull(victim, "victim");
        damageQueue.Add(damageLog);
        this.weapon = weapon;
        SubactionsQueue = new List<BattleAction>();
    }

    public SoldierIdentity ActorId
    {
        get { return actor.Identity; }
    }

    public SoldierIdentity VictimId
    {
        get { return victim.Identity; }
    }

    public WeaponName Weapon
    {
        get { return weapon; }
    }

    public List<BattleAction> SubactionsQueue { get; private set; }

    public virtual bool CanCombineWithAction(ICombinableAction action)
    {
        return false;
    }

    public virtual void CombineWithAction(ICombinableAction action)
    {
    }

    /// <summary>
    /// Runs the queued sub-actions in order and finishes after the last one. Entries left empty
    /// (a fatal attack that is not shown) are skipped.
    /// </summary>
    public override void Execute()
    {
        BattleAction[] subactions = SubactionsQueue.Where(subaction => subaction != null).ToArray();
        if (subactions.Length == 0)
        {
            OnFinished();
            return;
        }

        var sequence = new LinearMultyAction(subactions);
        sequence.AddNextRange(new ExecutingAction[] { new FunctionalityAction(OnFinished) });
        sequence.Execute();
    }

    protected void AddSubaction(IExecutable action)
    {
        SubactionsQueue.Add((BattleAction)action);
    }

    protected void RemoveSubaction(int index)
    {
        SubactionsQueue.RemoveAt(index);
    }
}
