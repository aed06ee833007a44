#region Using Directives

using System.Collections.Generic;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for progress in campaign.
    /// </summary>
    public class CampaignProgressDTO
    {
        /// <summary>
        /// Gets or sets the current campaign missions version.
        /// </summary>
        public int MissionsVersion { get; set; }

        /// <summary>
        /// Gets or sets the current campaign name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the current campaign level.
        /// </summary>
        public string MissionId { get; set; }

        /// <summary>
        /// Gets or sets the current campaign stage.
        /// </summary>
        public int CurrentStage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether stage is completed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if stage is completed; otherwise, <c>false</c>.
        /// </value>
        public bool IsStageCompleted { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether campaign is completed.
        /// </summary>
        public bool IsCompleted { get; set; }

        /// <summary>
        /// Gets or sets the campaign missions.
        /// </summary>
        public IEnumerable<MissionSummaryDTO> Missions { get; set; }
    }
}
