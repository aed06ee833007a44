namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for stats information about battles.
    /// </summary>
    public class BattlesStatsDTO
    {
        /// <summary>
        /// Gets or sets the attacks count.
        /// </summary>
        public int AttacksCount { get; set; }

        /// <summary>
        /// Gets or sets the battles won.
        /// </summary>
        public int BattlesWon { get; set; }

        /// <summary>
        /// Gets or sets the PvP won battles count.
        /// </summary>
        public int PvPWon { get; set; }

        /// <summary>
        /// Gets or sets the PvP lost battles count
        /// </summary>
        public int PvPLost { get; set; }
    }
}
