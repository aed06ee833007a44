#region Using Directives

using Dranera.PocketTroopers.Common;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for a <see cref="RoomImprovement" />.
    /// </summary>
    public class RoomImprovementDTO
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public RoomImprovementName Name { get; set; }

        /// <summary>
        /// Gets or sets the level.
        /// </summary>
        public int Level { get; set; }
    }
}
