#region Using Directives

using System.Collections.Generic;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for VIP campaign progress.
    /// </summary>
    public class VipCampaignProgressDTO
    {
        /// <summary>
        /// Gets or sets a value indicating whether VIP campaigns are initialized.
        /// </summary>
        public bool IsInitialized { get; set; }

        /// <summary>
        /// Gets or sets the VIP campaigns.
        /// </summary>
        public IEnumerable<VipCampaignDTO> VipCampaigns { get; set; }

        /// <summary>
        /// Gets or sets the missions info.
        /// </summary>
        public VipCampaignMissionsInfoDTO MissionsInfo { get; set; }

        /// <summary>
        /// Gets or sets the count.
        /// </summary>
        public int Count { get; set; }
    }
}
