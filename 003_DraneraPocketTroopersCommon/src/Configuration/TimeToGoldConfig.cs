/*
 * One time price band, with limits in seconds as doubles: durations in [TimeMin, TimeMax) are
 * priced along a line from PriceMin to PriceMax.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class TimeToGoldConfig
    {
        public double TimeMin { get; set; }

        public double TimeMax { get; set; }

        public int PriceMin { get; set; }

        public int PriceMax { get; set; }
    }
}
