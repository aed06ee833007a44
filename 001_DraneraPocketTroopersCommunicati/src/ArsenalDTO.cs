#region Using Directives

using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for arsenal.
    /// </summary>
    public class ArsenalDTO
    {
        /// <summary>
        /// Gets or sets the occupied slots.
        /// </summary>
        public IEnumerable<SkillSlotDTO> OccupiedSlots { get; set; }

        /// <summary>
        /// Gets or sets the free slots count.
        /// </summary>
        public int FreeSlotsCount { get; set; }

        /// <summary>
        /// Gets or sets the temporary skills.
        /// </summary>
        /// <value>
        /// The temporary skills.
        /// </value>
        public IEnumerable<TemporaryItemDTO<SkillData>> TemporarySkills { get; set; }
    }
}
