#region Using Directives

using System.Collections.Generic;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for the military base.
    /// </summary>
    public class MilitaryBaseDTO
    {
        /// <summary>
        /// Gets or sets the rooms.
        /// </summary>
        public IEnumerable<RoomDTO> Rooms { get; set; }
    }
}
