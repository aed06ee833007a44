/// <summary>
/// The client's settings, read by ConfigurationManager from Resources/Configuration/AppConfiguration.
/// </summary>
public class AppConfiguration
{
    public string Version { get; set; }

    /// <summary>
    /// The game server's address; the game reads it once, when it is created.
    /// </summary>
    public string ServerUrl { get; set; }

    /// <summary>
    /// The Parse server that takes the bug reports.
    /// </summary>
    public string ParseServerUrl { get; set; }

    /// <summary>
    /// The Logmatic input that takes the remote log.
    /// </summary>
    public string LogmaticUrl { get; set; }

    public AppCredentials Credentials { get; set; }

    /// <summary>
    /// Keys and identifiers of the store and the remote services the client talks to.
    /// </summary>
    public class AppCredentials
    {
        public string BundleIdentifier { get; set; }

        public string AndroidBase64ApiPublicKey { get; set; }

        public string LogmaticApiKey { get; set; }

        public string ParseAppId { get; set; }

        public string ParseRestApiKey { get; set; }
    }
}
