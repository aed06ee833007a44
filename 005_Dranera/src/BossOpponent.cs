using System;
using Dranera.PocketTroopers.Common;

/// <summary>
/// A boss mission on offer until its timer runs out.
/// </summary>
public class BossOpponent
{
    private readonly QuickTimer timer;

    public BossOpponent(MissionSummary mission, QuickTimer timer)
    {
        Mission = mission;
        this.timer = timer;
    }

    public MissionSummary Mission { get; private set; }

    public TimeSpan TimeRemaining
    {
        get { return timer.RemainingTime; }
    }
}
