#region Using Directives

using System;
using System.Collections.Generic;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for a VIP campaign.
    /// </summary>
    public class VipCampaignDTO
    {
        /// <summary>
        /// Gets or sets the campaign identifier.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the stages.
        /// </summary>
        public IEnumerable<VipCampaignStageDTO> Stages { get; set; }

        /// <summary>
        /// Gets or sets the bonus VIP subscription identifier.
        /// </summary>
        public string BonusVipSubscriptionId { get; set; }

        /// <summary>
        /// Gets or sets the moment when the first stage is completed.
        /// </summary>
        public DateTime FirstStageCompletedAt { get; set; }
    }
}
