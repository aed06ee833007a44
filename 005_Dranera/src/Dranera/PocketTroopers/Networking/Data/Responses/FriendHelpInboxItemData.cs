/*
 * Holds one friend-help inbox item whose four values are set once by the constructor; the private
 * setters keep them fixed afterwards.
 */
namespace Dranera.PocketTroopers.Networking.Data.Responses
{
    /// <summary>
    /// A friend used one of the player's soldiers and left a skill-point reward.
    /// </summary>
    public class FriendHelpInboxItemData : InboxItemData
    {
        public FriendHelpInboxItemData(string notificationId, int friendGameRating, int skillPointsReward, string friendVkId)
            : base(true)
        {
            NotificationId = notificationId;
            FriendGameRating = friendGameRating;
            SkillPointsReward = skillPointsReward;
            FriendVkId = friendVkId;
        }

        public string NotificationId { get; private set; }

        public int FriendGameRating { get; private set; }

        /// <summary>
        /// Stored exactly as passed in: the constructor checks no range, so zero or negative
        /// amounts pass through unchanged.
        /// </summary>
        public int SkillPointsReward { get; private set; }

        public string FriendVkId { get; private set; }
    }
}
