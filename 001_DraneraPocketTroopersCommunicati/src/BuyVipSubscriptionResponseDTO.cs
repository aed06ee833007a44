namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for response an a granting of VIP subscription.
    /// </summary>
    public class BuyVipSubscriptionResponseDTO : PlayerResourcesDTO
    {
        /// <summary>
        /// Gets or sets the Vip subscription.
        /// </summary>
        public VipSubscriptionDTO VipSubscription { get; set; }
    }
}
