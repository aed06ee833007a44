namespace Dranera.PocketTroopers
{
    /// <summary>
    /// A timer to show, and how to write its remaining time.
    /// </summary>
    public class TimerDrawInfo
    {
        public TimerDrawInfo(ITimer timer, TimeSpanStringFormat format)
        {
            Timer = timer;
            Format = format;
        }

        public ITimer Timer { get; private set; }

        public TimeSpanStringFormat Format { get; private set; }
    }
}
