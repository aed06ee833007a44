namespace Dranera.PocketTroopers
{
    /// <summary>
    /// How a timer's remaining time is written.
    /// </summary>
    public enum TimeSpanStringFormat
    {
        /// <summary>
        /// The largest unit and the next one down, e.g. "1d 3h" (DateTimeUtility.ToShortString).
        /// </summary>
        ShortCoupleTimeComponent
    }
}
