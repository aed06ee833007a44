using Dranera.PocketTroopers.Common.Configuration;

/// <summary>
/// Keeps the configuration the server sent at login or registration, with its version, which the
/// next login sends back so the server sends the configuration again only when it has changed.
/// </summary>
public sealed class GameConfigurationStorage : ConfigurationStorage<ClientConfig, ClientConfig, string>
{
    private const string INVALID_CONFIG_VERSION = "";

    public GameConfigurationStorage()
        : base(INVALID_CONFIG_VERSION, "GameConfiguration")
    {
    }

    protected override ClientConfig InitializeEntity(ClientConfig source)
    {
        return source;
    }

    protected override string GetSourceVersion(ClientConfig source)
    {
        return source.Version;
    }
}
