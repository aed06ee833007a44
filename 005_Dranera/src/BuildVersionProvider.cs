using Dranera.Unity.Common.Core;

/// <summary>
/// The client's version, from the app configuration.
/// </summary>
public static class BuildVersionProvider
{
    public static string GetBuildVersion()
    {
        return ConfigurationManager<AppConfiguration>.Configuration.Version;
    }
}
