using System;
using Dranera.PocketTroopers.Common;

/// <summary>
/// The army's evolution in progress (a soldier's grade-up or a skill's), timed by the server's
/// timer. Only one runs at a time.
/// </summary>
public class Evolution
{
    public Evolution(QuickTimer timer)
    {
        this.Timer = timer;
    }

    public QuickTimer Timer { get; private set; }

    public bool IsActive
    {
        get
        {
            return this.Timer != null && this.Timer.IsStarted && !this.Timer.IsCompleted;
        }
    }

    public TimeSpan TimeRemaining
    {
        get
        {
            return this.IsActive ? this.Timer.RemainingTime : TimeSpan.Zero;
        }
    }

    /// <summary>
    /// What finishing it now costs, from the time remaining at the moment of reading.
    /// </summary>
    public Price PriceToComplete
    {
        get
        {
            return new GameConfigProvider().GetTimerPriceToComplete(this.TimeRemaining);
        }
    }
}
