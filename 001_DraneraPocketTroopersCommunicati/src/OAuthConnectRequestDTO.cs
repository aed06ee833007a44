namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for requests using OAuth2.
    /// </summary>
    public class OAuthConnectRequestDTO : SocialConnectRequestDTO
    {
        /// <summary>
        /// Gets or sets the client access token.
        /// </summary>
        public string ClientAccessToken { get; set; }
    }
}
