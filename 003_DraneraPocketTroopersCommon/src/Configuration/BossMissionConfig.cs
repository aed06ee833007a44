/*
 * Boss mission settings: a missions limit, min and max bounds for a random mission level, a
 * mission duration and WonAttacksFindCondition.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class BossMissionConfig
    {
        public int MissionsLimit { get; set; }

        public int MissionLevelRandomMin { get; set; }

        public int MissionLevelRandomMax { get; set; }

        public System.TimeSpan MissionDuration { get; set; }

        public int WonAttacksFindCondition { get; set; }
    }
}
