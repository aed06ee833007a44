using System;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Unity.Scheduler;

/// <summary>
/// A process timed by a QuickTimer. It is ready to complete once the time left is no more than
/// completeDeltaTime, and completes by itself then, on the game timer's tick, raising
/// ProcessCompleted once.
/// </summary>
public class Runnable : IRunnable
{
    /// <summary>
    /// How early before its timer ends the process may be completed; zero unless a subclass sets
    /// it.
    /// </summary>
    protected TimeSpan completeDeltaTime = TimeSpan.Zero;

    private readonly QuickTimer timer;
    private bool isCompleted;

    public Runnable(QuickTimer timer)
    {
        this.timer = timer;
        PersistentGenericSingleton<Timer>.Instance.Tick += Timer_Tick;
    }

    public event Action<Runnable> ProcessCompleted;

    public TimeSpan TimeRemaining
    {
        get { return timer.IsStarted && timer.RemainingTime > TimeSpan.Zero ? timer.RemainingTime : TimeSpan.Zero; }
    }

    public float Progress
    {
        get
        {
            if (!timer.IsStarted)
            {
                return 0f;
            }

            return (float)Math.Max(0, Math.Min(1, timer.CalculateProgress(DateTime.UtcNow)));
        }
    }

    public bool ReadyToComplete
    {
        get { return timer.IsStarted && timer.RemainingTime <= completeDeltaTime; }
    }

    public void Complete()
    {
        isCompleted = true;
        var handler = ProcessCompleted;
        if (handler != null)
        {
            handler(this);
        }
    }

    private void Timer_Tick(TimerEventArgs e)
    {
        if (!isCompleted && ReadyToComplete)
        {
            Complete();
        }
    }
}
