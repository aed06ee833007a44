#region Using Directives

using Dranera.PocketTroopers.Common;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for a VIP subscription.
    /// </summary>
    public class VipSubscriptionDTO
    {
        /// <summary>
        /// Gets or sets the subscribtion type.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the timer.
        /// </summary>
        public QuickTimer Timer { get; set; }
    }
}
