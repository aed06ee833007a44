namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for strong box operations.
    /// </summary>
    public class StrongBoxOperationDTO : PlayerResourcesDTO
    {
        /// <summary>
        /// Gets or sets the strong box.
        /// </summary>
        public StrongBoxDTO StrongBox { get; set; }
    }
}
