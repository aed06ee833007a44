#region Using Directives

using Dranera.PocketTroopers.Common;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for notification about a <see cref="SupplyPackDTO" /> part openned for a player.
    /// </summary>
    public class SupplyPackPartNotificationDTO : CollectableNotificationDTO
    {
        /// <summary>
        /// Gets or sets the pack name.
        /// </summary>
        /// <value>
        /// The pack name.
        /// </value>
        public SupplyPackName PackName { get; set; }

        /// <summary>
        /// Gets or sets the parts count.
        /// </summary>
        public int PartsCount { get; set; }

        /// <summary>
        /// Gets or sets the part number.
        /// </summary>
        public int PartNumber { get; set; }

        /// <summary>
        /// Gets or sets the part reward.
        /// </summary>
        public PlayerReward PartReward { get; set; }
    }
}
