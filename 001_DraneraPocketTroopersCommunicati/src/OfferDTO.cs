#region Using Directives

using System;
using Dranera.PocketTroopers.Common;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for an offer.
    /// </summary>
    public class OfferDTO
    {
        /// <summary>
        /// Gets or sets the offer identifier.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the pack id.
        /// </summary>
        public string PackId { get; set; }

        /// <summary>
        /// Gets or sets the offer type.
        /// </summary>
        public OfferType Type { get; set; }

        /// <summary>
        /// Gets or sets the remaining time.
        /// </summary>
        public TimeSpan RemainingTime { get; set; }

        /// <summary>
        /// Gets or sets the reward.
        /// </summary>
        public PlayerReward Reward { get; set; }
    }
}
