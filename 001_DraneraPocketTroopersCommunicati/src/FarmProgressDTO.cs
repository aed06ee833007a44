#region Using Directives

using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for conveyor progress.
    /// </summary>
    public class FarmProgressDTO
    {
        /// <summary>
        /// Gets or sets the farm missions version.
        /// </summary>
        public long MissionsVersion { get; set; }

        /// <summary>
        /// Gets or sets the farm missions.
        /// </summary>
        public IEnumerable<MissionSummaryDTO> Missions { get; set; }

        /// <summary>
        /// Gets or sets the timer.
        /// </summary>
        public QuickTimer Timer { get; set; }
    }
}
