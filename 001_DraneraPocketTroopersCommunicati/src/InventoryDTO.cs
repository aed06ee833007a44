#region Using Directives

using System.Collections.Generic;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for inventory.
    /// </summary>
    public class InventoryDTO
    {
        /// <summary>
        /// Gets or sets the slot items.
        /// </summary>
        public IEnumerable<InventorySlotItemDTO> SlotItems { get; set; }
    }
}
