#region Using Directives

using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for an operation ended with player's <see cref="Resources" /> changed and some <see cref="PlayerReward" />.
    /// </summary>
    public class CollectRewardOperationDTO : PlayerResourcesDTO
    {
        /// <summary>
        /// Gets or sets the rewards.
        /// </summary>
        public IEnumerable<PlayerReward> Rewards { get; set; }

        /// <summary>
        /// Gets or sets the arsenal.
        /// </summary>
        public ArsenalDTO Arsenal { get; set; }

        /// <summary>
        /// Gets or sets the vip subscription.
        /// </summary>
        public VipSubscriptionDTO VipSubscription { get; set; }
    }
}
