namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a <see cref="NotificationDTO"/> than can be collected automatically.
    /// </summary>
    public abstract class CollectableNotificationDTO : NotificationDTO
    {
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="CollectableNotificationDTO"/> is collected.
        /// </summary>
        /// <value>
        /// <c>true</c> if collected; otherwise, <c>false</c>.
        /// </value>
        public bool IsCollected { get; set; }
    }
}
