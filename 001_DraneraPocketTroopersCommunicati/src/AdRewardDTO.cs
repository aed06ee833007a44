#region Using Directives

using Dranera.PocketTroopers.Common;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for reward after an AD watching.
    /// </summary>
    public class AdRewardDTO
    {
        /// <summary>
        /// Gets or sets the reward name.
        /// </summary>
        public AdRewardName Name { get; set; }

        /// <summary>
        /// Gets or sets the time you need to advance.
        /// </summary>
        public int Advance { get; set; }
    }
}
