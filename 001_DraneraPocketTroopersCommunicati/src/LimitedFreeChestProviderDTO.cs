#region Using Directives

using System;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for provider of chest providing with limited quantity of free chests per day.
    /// </summary>
    public class LimitedFreeChestProviderDTO : ChestProviderDTO
    {
        /// <summary>
        /// Gets or sets the moment when chest was last free collected at.
        /// </summary>
        public DateTime LastFreeCollectedAt { get; set; }
    }
}
