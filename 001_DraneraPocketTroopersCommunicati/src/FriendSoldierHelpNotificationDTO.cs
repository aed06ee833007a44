#region Using Directives



#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for a <see cref="NotificationDTO"/> that contains information about help for a specific soldier in slot.
    /// </summary>
    public class FriendSoldierHelpNotificationDTO : CollectableNotificationDTO
    {
        /// <summary>
        /// Gets or sets the consumer facebook id.
        /// </summary>
        public string ConsumerFacebookId { get; set; }

        /// <summary>
        /// Gets or sets the consumer VK id.
        /// </summary>
        public string ConsumerVkId { get; set; }

        /// <summary>
        /// Gets or sets the consumer game center id.
        /// </summary>
        public string ConsumerGameCenterId { get; set; }

        /// <summary>
        /// Gets or sets the consumer google id.
        /// </summary>
        /// <value>
        /// The consumer google id.
        /// </value>
        public string ConsumerGoogleId { get; set; }

        /// <summary>
        /// Gets or sets the consumer amazon id.
        /// </summary>
        /// <value>
        /// The consumer amazon id.
        /// </value>
        public string ConsumerAmazonId { get; set; }

        /// <summary>
        /// Gets or sets the consumer game rating.
        /// </summary>
        public int ConsumerGameRating { get; set; }

        /// <summary>
        /// Gets or sets the skill points reward.
        /// </summary>
        public int SkillPointsReward { get; set; }
    }
}
