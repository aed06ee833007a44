namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for response an a social id connection.
    /// </summary>
    public class SocialConnectResponseDTO : PlayerResourcesDTO
    {
        /// <summary>
        /// Gets or sets the social connection.
        /// </summary>
        public SocialConnectionDTO SocialConnection { get; set; }
    }
}
