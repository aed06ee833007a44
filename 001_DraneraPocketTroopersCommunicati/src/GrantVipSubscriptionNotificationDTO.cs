#region Using Directives



#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for notification about <see cref="VipSubscriptionDTO" /> granted to a player.
    /// </summary>
    public class GrantVipSubscriptionNotificationDTO : CollectableNotificationDTO
    {
    }
}
