/*
 * One daily boss stage, matching a stage index to a mission id.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class DailyBossStageConfig
    {
        #region Instance members

        public int StageIndex { get; set; }

        public string MissionId { get; set; }

        #endregion Instance members
    }
}
