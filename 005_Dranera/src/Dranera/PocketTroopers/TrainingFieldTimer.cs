/*
 * Runnable built from a QuickTimer that also serves as the ITimerInfo exposed by TrainingField.
 */
using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers
{
    public class TrainingFieldTimer : Runnable, ITimerInfo
    {
        public TrainingFieldTimer(QuickTimer timerObject) 
            : base(timerObject)
        {
        }
    }
}
