namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for collecting chest response.
    /// </summary>
    public class SupplyChestsResponseDTO : PlayerResourcesDTO
    {
        /// <summary>
        /// Gets or sets the chest progress.
        /// </summary>
        public ChestProgressDTO ChestProgress { get; set; }

        /// <summary>
        /// Gets or sets the inventory.
        /// </summary>
        public InventoryDTO Inventory { get; set; }
    }
}
