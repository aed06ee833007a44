namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for notification about a VIP campaign reward collected automatically.
    /// </summary>
    public class VipCampaignAutoCollectedRewardNotificationDTO : CollectableNotificationDTO
    {
    }
}
