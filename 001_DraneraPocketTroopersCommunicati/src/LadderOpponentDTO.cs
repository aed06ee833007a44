#region Using Directives

using System;
using Dranera.PocketTroopers.Common;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for information about a ladder opponent.
    /// </summary>
    public class LadderOpponentDTO
    {
        /// <summary>
        /// The opponent mission.
        /// </summary>
        public MissionSummaryDTO Mission { get; set; }

        /// <summary>
        /// Gets or sets the ladder id.
        /// </summary>
        public string LadderId { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the level.
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// Gets or sets the battles count.
        /// </summary>
        public int BattlesCount { get; set; }

        /// <summary>
        /// Gets or sets the required start rank.
        /// </summary>
        public PlayerRank RequiredStartRank { get; set; }

        /// <summary>
        /// Gets or sets the opponent visibility timeout.
        /// </summary>
        public TimeSpan VisibilityTimeout { get; set; }

        /// <summary>
        /// Gets or sets the timer.
        /// </summary>
        public QuickTimer Timer { get; set; }
    }
}
