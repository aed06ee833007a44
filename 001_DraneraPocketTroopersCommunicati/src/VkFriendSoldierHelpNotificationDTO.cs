/*
 * Describes one friend-help notification: the friend's id, army name and rating, when it was
 * created, and a skill-point reward with a flag for whether it has been collected.
 */
namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Used to get vk friend soldier help.
    /// </summary>
    public class VkFriendSoldierHelpNotificationDTO
    {
        public string Id { get; set; }

        public bool IsRewardCollected { get; set; }

        /// <summary>
        /// The friend is identified both by this string player id and by the numeric
        /// FriendInternalId.
        /// </summary>
        public string FriendPlayerId { get; set; }

        public string FriendArmyName { get; set; }

        public long FriendInternalId { get; set; }

        public int FriendGameRating { get; set; }

        public System.DateTime CreatedAt { get; set; }

        public int SkillPointsReward { get; set; }
    }
}
