#region Using Directives

using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for daily boss progress.
    /// </summary>
    public class DailyBossProgressDTO
    {
        /// <summary>
        /// Gets or sets the boss missions version.
        /// </summary>
        public long MissionsVersion { get; set; }

        /// <summary>
        /// Gets or sets the scheduled bosses.
        /// </summary>
        public IEnumerable<DailyBossOpponentDTO> ScheduledBosses { get; set; }

        /// <summary>
        /// Gets or sets the boss stage results.
        /// </summary>
        public IEnumerable<DailyBossStageResultDTO> BossStageResults { get; set; }

        /// <summary>
        /// Gets or sets the next bosses availability duration.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Reviewed.")]
        public IDictionary<string, TimeSpan> NextBosses { get; set; }

        /// <summary>
        /// Gets or sets the daily missions.
        /// </summary>
        public IEnumerable<MissionSummaryDTO> Missions { get; set; }
    }
}
