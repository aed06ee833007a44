using System;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.Unity.Actions;

/// <summary>
/// A step of the battle playback done by the soldiers on the grid. A subclass calls OnFinished
/// when its step is over; that raises Finished and goes on to the actions added after it.
/// </summary>
public abstract class BattleAction : ExecutingAction, IExecutable
{
    protected readonly Grid grid;

    protected BattleAction(Grid grid, ActionName actionName)
    {
        this.grid = grid;
        ActionName = actionName;
    }

    public event Action Finished;

    public ActionName ActionName { get; private set; }

    public virtual bool IsQuick
    {
        get { return false; }
    }

    public string DebugInfo { get; set; }

    protected void OnFinished()
    {
        Action handler = Finished;
        if (handler != null)
        {
            handler();
        }

        InvokeNextActions();
    }
}
