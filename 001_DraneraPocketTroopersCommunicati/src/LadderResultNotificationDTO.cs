#region Using Directives

using System;
using Dranera.PocketTroopers.Common;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for notification about <see cref="LadderDTO" /> results rewarded to a player.
    /// </summary>
    public class LadderResultNotificationDTO : CollectableNotificationDTO
    {
        /// <summary>
        /// Gets or sets the name of the ladder.
        /// </summary>
        public string LadderName { get; set; }

        /// <summary>
        /// Gets or sets the ladder position.
        /// </summary>
        public int LadderPosition { get; set; }

        /// <summary>
        /// Gets or sets the index of the awarded reward group.
        /// </summary>
        public int AwardedGroupIndex { get; set; }

        /// <summary>
        /// Gets or sets the ladder level.
        /// </summary>
        public int LadderLevel { get; set; }

        /// <summary>
        /// Gets or sets the player reward.
        /// </summary>
        public PlayerReward LadderReward { get; set; }

        /// <summary>
        /// Gets or sets the moment when <see cref="LadderDTO" /> is finished.
        /// </summary>
        public DateTime LadderFinishedAt { get; set; }
    }
}
