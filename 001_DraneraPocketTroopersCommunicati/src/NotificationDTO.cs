#region Using Directives

using System;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents an abstarct DTO for nofitications for player.
    /// </summary>
    public abstract class NotificationDTO
    {
        /// <summary>
        /// Gets or sets the notification id.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the moment when notification is created.
        /// </summary>
        public DateTime CreatedAt { get; set; }
    }
}
