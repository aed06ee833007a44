namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for login requests using OAuth2.
    /// </summary>
    public class OAuthLoginRequestDTO : SocialLoginRequestDTO
    {
        /// <summary>
        /// Gets or sets the client access token.
        /// </summary>
        public string ClientAccessToken { get; set; }
    }
}
