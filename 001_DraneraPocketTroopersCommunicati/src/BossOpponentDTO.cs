#region Using Directives

using Dranera.PocketTroopers.Common;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for information about a boss opponent.
    /// </summary>
    public class BossOpponentDTO
    {
        /// <summary>
        /// Gets or sets the mission.
        /// </summary>
        public MissionSummaryDTO Mission { get; set; }

        /// <summary>
        /// Gets or sets the boss opponent timer.
        /// </summary>
        public QuickTimer Timer { get; set; }
    }
}
