namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for notification about a VIP campaign stage unlocked for a player.
    /// </summary>
    public class VipCampaignStageUnlockedNotificationDTO : CollectableNotificationDTO
    {
    }
}
