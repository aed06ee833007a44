#region Using Directives

using System;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for provider of chest providing for resources.
    /// </summary>
    public class LimitedPaidChestProviderDTO : ChestProviderDTO
    {
        /// <summary>
        /// Gets or sets the moment when chest last purchased at.
        /// </summary>
        public DateTime LastPurchasedAt { get; set; }
    }
}
