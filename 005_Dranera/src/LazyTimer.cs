/*
 * Countdown timer that computes remaining time on demand from a UTC start moment and a stored time
 * budget, rather than ticking. Pause folds the elapsed time into the budget, and Start resumes by
 * resetting the start moment.
 */
using System;
using Dranera.PocketTroopers;

public sealed class LazyTimer : ITimer
{
    private TimeSpan initialRemainingTime;
    private DateTime startTime;
    private bool isStarted;
    private bool isPaused;

    public LazyTimer(TimeSpan timerRamaining)
    {
        initialRemainingTime = timerRamaining;
    }

    public static ITimer StartZero
    {
        get
        {
            return Start(TimeSpan.Zero);
        }
    }

    public TimeSpan TimeRemaining
    {
        get
        {
            // While paused, the budget already excludes elapsed time; for example, Start with 30s
            // and Pause after 10s leaves 20s, which stays fixed until Start is called again.
            TimeSpan elapsed = isPaused ? TimeSpan.Zero : DateTime.UtcNow - startTime;
            TimeSpan remaining = initialRemainingTime - elapsed;
            if (remaining < TimeSpan.Zero)
            {
                return TimeSpan.Zero;
            }

            return remaining;
        }
    }

    public static LazyTimer Start(TimeSpan timerRamaining)
    {
        var timer = new LazyTimer(timerRamaining);
        timer.Start();
        return timer;
    }

    public void Start()
    {
        // Calling Start on a running, unpaused timer does nothing, so the count is never
        // restarted.
        if (!isStarted || isPaused)
        {
            isStarted = true;
            isPaused = false;
            startTime = DateTime.UtcNow;
        }
    }

    public void Pause()
    {
        if (isStarted && !isPaused)
        {
            isPaused = true;
            TimeSpan elapsed = DateTime.UtcNow - startTime;
            initialRemainingTime -= elapsed;
        }
    }

    public void Finish()
    {
        initialRemainingTime = TimeSpan.Zero;
    }
}
