namespace Dranera.PocketTroopers.Communication
{
    /// <summary>
    /// Represents an error message from a service to a client on a social id connection.
    /// </summary>
    public class SocialConnectResponseError : ResponseError
    {
        /// <summary>
        /// Gets or sets the army name of the device account.
        /// </summary>
        public string DeviceArmyName { get; set; }

        /// <summary>
        /// Gets or sets the army name of the social account.
        /// </summary>
        public string SocialAccountArmyName { get; set; }
    }
}
