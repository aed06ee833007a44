#region Using Directives

using System.Collections.Generic;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for get available rewards from AD watching.
    /// </summary>
    public class AdRewardsDTO
    {
        /// <summary>
        /// Gets or sets the available ad tickets.
        /// </summary>
        public int AvailableAdTickets { get; set; }

        /// <summary>
        /// Gets or sets the available AD rewards.
        /// </summary>
        public IEnumerable<AdRewardDTO> Rewards { get; set; }
    }
}
