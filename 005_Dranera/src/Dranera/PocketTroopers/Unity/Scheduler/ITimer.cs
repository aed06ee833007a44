/*
 * Contract for a timer that exposes a Tick event and its tick interval in seconds.
 */
using System;
using System.Runtime.CompilerServices;

namespace Dranera.PocketTroopers.Unity.Scheduler
{
    public interface ITimer
    {
        event Action<TimerEventArgs> Tick;

        float TickIntervalSeconds { get; }
    }
}
