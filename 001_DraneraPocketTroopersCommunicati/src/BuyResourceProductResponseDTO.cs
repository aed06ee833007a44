namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for response on resource product buying.
    /// </summary>
    public class BuyResourceProductResponseDTO : PlayerResourcesDTO
    {
        /// <summary>
        /// Gets or sets the product id.
        /// </summary>
        public string ProductId { get; set; }
    }
}
