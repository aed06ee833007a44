namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for collect notification response.
    /// </summary>
    public class CollectNotificationResponseDTO : PlayerResourcesDTO
    {
        /// <summary>
        /// Gets or sets the arsenal.
        /// </summary>
        public ArsenalDTO Arsenal { get; set; }

        /// <summary>
        /// Gets or sets the Vip subscription.
        /// </summary>
        public VipSubscriptionDTO VipSubscription { get; set; }
    }
}
