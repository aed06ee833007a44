#region Using Directives

using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for a VIP campaign stage.
    /// </summary>
    public class VipCampaignStageDTO
    {
        /// <summary>
        /// Gets or sets the stage identifier.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the missions.
        /// </summary>
        public IEnumerable<VipCampaignMissionDTO> Missions { get; set; }

        /// <summary>
        /// Gets or sets the reward.
        /// </summary>
        public PlayerReward Reward { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the reward is collected.
        /// </summary>
        public bool IsRewardCollected { get; set; }

        /// <summary>
        /// Gets or sets the moment when the stage is completed.
        /// </summary>
        public DateTime CompletedAt { get; set; }

        /// <summary>
        /// Gets or sets the missions count.
        /// </summary>
        public int MissionsCount { get; set; }
    }
}
