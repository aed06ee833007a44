#region Using Directives

using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for a room of the military base.
    /// </summary>
    public class RoomDTO
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public RoomName Name { get; set; }

        /// <summary>
        /// Gets or sets the improvements.
        /// </summary>
        public IEnumerable<RoomImprovementDTO> Improvements { get; set; }
    }
}
