#region Using Directives



#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for friend soldier help progress.
    /// </summary>
    public class FriendSoldierHelpDTO
    {
        /// <summary>
        /// Gets or sets the friend id.
        /// </summary>
        public string FriendId { get; set; }

        /// <summary>
        /// Gets or sets the friend facebook id.
        /// </summary>
        public string FriendFacebookId { get; set; }

        /// <summary>
        /// Gets or sets the friend VK id.
        /// </summary>
        public string FriendVkId { get; set; }

        /// <summary>
        /// Gets or sets the friend game center id.
        /// </summary>
        public string FriendGameCenterId { get; set; }

        /// <summary>
        /// Gets or sets the friend google id.
        /// </summary>
        /// <value>
        /// The friend google id.
        /// </value>
        public string FriendGoogleId { get; set; }

        /// <summary>
        /// Gets or sets the friend amazon id.
        /// </summary>
        /// <value>
        /// The friend amazon id.
        /// </value>
        public string FriendAmazonId { get; set; }

        /// <summary>
        /// Gets or sets the friend soldier.
        /// </summary>
        public AbstractSoldierDTO FriendSoldier { get; set; }
    }
}
