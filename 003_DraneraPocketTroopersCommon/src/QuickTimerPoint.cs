/*
 * One breakpoint of QuickTimer's progress line: at Timestamp the progress equals Progress, and
 * from there it grows by Speed per millisecond. The setters are private, so only the class itself
 * can change a point after construction.
 */
using System;

namespace Dranera.PocketTroopers.Common
{
    public class QuickTimerPoint
    {
        public QuickTimerPoint(DateTime timestamp, double speed, double progress)
        {
            Timestamp = timestamp;
            Speed = speed;
            Progress = progress;
        }

        private QuickTimerPoint()
        {
        }

        public DateTime Timestamp { get; private set; }

        public double Speed { get; private set; }

        public double Progress { get; private set; }
    }
}
