using System;

namespace Dranera.PocketTroopers.Unity.Scheduler
{
    /// <summary>
    /// A process that runs for a time and is then completed.
    /// </summary>
    public interface IRunnable
    {
        TimeSpan TimeRemaining { get; }

        /// <summary>
        /// From 0 when the process starts to 1 when its time is up.
        /// </summary>
        float Progress { get; }

        bool ReadyToComplete { get; }

        void Complete();
    }
}
