#region Using Directives

using System.Collections.Generic;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for player's a social connection.
    /// </summary>
    public class SocialConnectionDTO
    {
        /// <summary>
        /// Gets or sets the internal identifier.
        /// </summary>
        public string InternalId { get; set; }

        /// <summary>
        /// Gets or sets the social groups.
        /// </summary>
        public IEnumerable<string> Groups { get; set; }
    }
}
