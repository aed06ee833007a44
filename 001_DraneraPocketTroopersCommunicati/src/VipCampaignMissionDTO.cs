namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for a VIP campaign mission.
    /// </summary>
    public class VipCampaignMissionDTO
    {
        /// <summary>
        /// Gets or sets the mission identifier.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the mission is completed.
        /// </summary>
        public bool IsCompleted { get; set; }
    }
}
