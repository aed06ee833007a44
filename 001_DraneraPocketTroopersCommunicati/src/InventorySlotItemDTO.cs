namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents an abstract DTO for sutable inventory slot.
    /// </summary>
    public abstract class InventorySlotItemDTO
    {
        /// <summary>
        /// Gets or sets the slot index.
        /// </summary>
        public int SlotIndex { get; set; }

        /// <summary>
        /// Gets or sets the items count.
        /// </summary>
        public int ItemsCount { get; set; }
    }
}
