namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for provider of chests.
    /// </summary>
    public class ChestProviderDTO
    {
        /// <summary>
        /// Gets or sets the provider identifier.
        /// </summary>
        public string Id { get; set; }
    }
}
