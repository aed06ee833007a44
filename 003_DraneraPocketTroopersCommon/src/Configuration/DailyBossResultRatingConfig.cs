/*
 * Pairs attempts with a rating; both have private setters and no constructor.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class DailyBossResultRatingConfig
    {
        public int Attempts { get; private set; }
        public int Rating { get; private set; }
    }
}
