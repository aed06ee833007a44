#region Using Directives

using System.Collections.Generic;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for leaderboards.
    /// </summary>
    /// <seealso cref="PlayerStatsDTO"/>
    public class LeaderboardsDTO
    {
        /// <summary>
        /// Gets or sets the global leaderboard entries.
        /// </summary>
        public IEnumerable<PlayerStatsDTO> GlobalLeaderboard { get; set; }

        /// <summary>
        /// Gets or sets the rank leaderboard entries.
        /// </summary>
        public IEnumerable<PlayerStatsDTO> RankLeaderboard { get; set; }

        /// <summary>
        /// Gets or sets the local leaderboard entries.
        /// </summary>
        public IEnumerable<PlayerStatsDTO> LocalLeaderboard { get; set; }
    }
}
