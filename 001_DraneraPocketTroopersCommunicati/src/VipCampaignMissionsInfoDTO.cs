#region Using Directives

using System.Collections.Generic;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for information about VIP campaign missions.
    /// </summary>
    public class VipCampaignMissionsInfoDTO
    {
        /// <summary>
        /// Gets or sets the missions.
        /// </summary>
        public IEnumerable<MissionSummaryDTO> Missions { get; set; }

        /// <summary>
        /// Gets or sets the missions version.
        /// </summary>
        public long MissionsVersion { get; set; }
    }
}
