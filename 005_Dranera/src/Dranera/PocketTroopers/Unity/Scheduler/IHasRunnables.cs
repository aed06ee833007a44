using System.Collections.Generic;

namespace Dranera.PocketTroopers.Unity.Scheduler
{
    /// <summary>
    /// Holds processes that run for a time.
    /// </summary>
    public interface IHasRunnables
    {
        IEnumerable<IRunnable> GetRunnables();
    }
}
