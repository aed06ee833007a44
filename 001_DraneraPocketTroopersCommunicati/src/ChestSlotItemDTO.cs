#region Using Directives

using Dranera.PocketTroopers.Common;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for chest inventory slot item.
    /// </summary>
    public class ChestSlotItemDTO : InventorySlotItemDTO
    {
        /// <summary>
        /// Gets or sets the chest quality.
        /// </summary>
        public ChestQuality ChestQuality { get; set; }
    }
}
