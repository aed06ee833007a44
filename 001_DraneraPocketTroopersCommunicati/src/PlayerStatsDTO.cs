#region Using Directives



#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for player stats.
    /// </summary>
    public class PlayerStatsDTO
    {
        /// <summary>
        /// Gets or sets the player identifier.
        /// </summary>
        public string PlayerId { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string PlayerName { get; set; }

        /// <summary>
        /// Gets or sets the country.
        /// </summary>
        public string Country { get; set; }

        /// <summary>
        /// Gets or sets the battles won.
        /// </summary>
        public int BattlesWon { get; set; }

        /// <summary>
        /// Gets or sets the game rating.
        /// </summary>
        public int GameRating { get; set; }

        /// <summary>
        /// Gets or sets the facebook identifier.
        /// </summary>
        public string FacebookId { get; set; }

        /// <summary>
        /// Gets or sets the vk identifier.
        /// </summary>
        public string VkId { get; set; }

        /// <summary>
        /// Gets or sets the game center identifier.
        /// </summary>
        public string GameCenterId { get; set; }

        /// <summary>
        /// Gets or sets the google identifier.
        /// </summary>
        /// <value>
        /// The google identifier.
        /// </value>
        public string GoogleId { get; set; }

        /// <summary>
        /// Gets or sets the amazon identifier.
        /// </summary>
        /// <value>
        /// The amazon identifier.
        /// </value>
        public string AmazonId { get; set; }

        /// <summary>
        /// Gets or sets the current campaign mission identifier.
        /// </summary>
        public string CampaignMissionId { get; set; }
    }
}
