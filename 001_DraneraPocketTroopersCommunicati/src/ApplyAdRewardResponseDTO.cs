#region Using Directives

using Dranera.PocketTroopers.Common;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for response on AD reward poll.
    /// </summary>
    public class ApplyAdRewardResponseDTO : PlayerResourcesDTO
    {
        /// <summary>
        /// Gets or sets the AD rewards.
        /// </summary>
        public AdRewardsDTO AdRewards { get; set; }

        /// <summary>
        /// Gets or sets the army.
        /// </summary>
        public ArmyDTO Army { get; set; }

        /// <summary>
        /// Gets or sets the arsenal.
        /// </summary>
        public ArsenalDTO Arsenal { get; set; }

        /// <summary>
        /// Gets or sets the recruiting field.
        /// </summary>
        public RecruitingFieldDTO RecruitingField { get; set; }

        /// <summary>
        /// Gets or sets the Vip subscription.
        /// </summary>
        public VipSubscriptionDTO VipSubscription { get; set; }
    }
}
