/*
 * Holds one inbox entry for a finished ladder: its name, level, the player's position, the reward
 * and when the ladder finished. Every property is filled once in the constructor and has a private
 * setter, so the values stay fixed after construction.
 */
using System;

using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers.Networking.Data.Responses
{
    /// <summary>
    /// A finished ladder: the player's place in it and the reward earned.
    /// </summary>
    public class LadderResultInboxItemData : InboxItemData
    {
        /// <summary>
        /// Nothing is checked here, so null strings or a null reward are stored as given; true is
        /// handed to the InboxItemData constructor.
        /// </summary>
        public LadderResultInboxItemData(string notificationId, string ladderName, int ladderLevel, int ladderPosition, PlayerReward ladderReward, DateTime ladderFinishedAt)
            : base(true)
        {
            NotificationId = notificationId;
            LadderName = ladderName;
            LadderLevel = ladderLevel;
            LadderPosition = ladderPosition;
            LadderReward = ladderReward;
            LadderFinishedAt = ladderFinishedAt;
        }

        public string NotificationId { get; private set; }

        public string LadderName { get; private set; }

        public int LadderLevel { get; private set; }

        public int LadderPosition { get; private set; }

        public PlayerReward LadderReward { get; private set; }

        public DateTime LadderFinishedAt { get; private set; }
    }
}
