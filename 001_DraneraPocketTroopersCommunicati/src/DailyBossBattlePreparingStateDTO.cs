namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents DTO for the state of a daily boss battle during it preparing.
    /// </summary>
    public class DailyBossBattlePreparingStateDTO : BattlePreparingStateDTO
    {
        /// <summary>
        /// Gets or sets the daily boss identifier.
        /// </summary>
        public string DailyBossId { get; set; }
    }
}
