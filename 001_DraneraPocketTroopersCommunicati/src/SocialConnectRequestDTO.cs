#region Using Directives

using System.Collections.Generic;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for connect a social id request.
    /// </summary>
    public class SocialConnectRequestDTO
    {
        /// <summary>
        /// Gets or sets the player's social identifier.
        /// </summary>
        public string SocialId { get; set; }

        /// <summary>
        /// Gets or sets the player's social friends.
        /// </summary>
        public IEnumerable<string> Friends { get; set; }
    }
}
