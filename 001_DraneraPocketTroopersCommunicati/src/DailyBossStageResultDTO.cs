namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for a daily boss stage result.
    /// </summary>
    public class DailyBossStageResultDTO
    {
        /// <summary>
        /// Gets or sets the identifier of the boss.
        /// </summary>
        public string BossId { get; set; }

        /// <summary>
        /// Gets or sets the stage index.
        /// </summary>
        public int StageIndex { get; set; }

        /// <summary>
        /// Gets or sets the rating.
        /// </summary>
        public int Rating { get; set; }
    }
}
