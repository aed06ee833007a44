/*
 * Maps a wound name to its base healing time.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    using System;

    public class HealingTimeConfig
    {
        public WoundName WoundName { get; set; }

        public TimeSpan HealingTimeBase { get; set; }
    }
}
