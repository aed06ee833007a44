using Dranera.Unity.Common.Core;

/// <summary>
/// Developer switches, read by ConfigurationManager from Resources/Configuration/DebugConfiguration.
/// </summary>
public class DebugConfiguration
{
    public static DebugConfiguration Instance
    {
        get { return ConfigurationManager<DebugConfiguration>.Configuration; }
    }

    public bool IsTutorialEnabled { get; set; }

    /// <summary>
    /// A VK session to use instead of the VK sign-in, when set.
    /// </summary>
    public string VKAccessToken { get; set; }

    public long VKInternalId { get; set; }

    /// <summary>
    /// How much of the log goes to the log file.
    /// </summary>
    public DebugLevel LogFileLevel { get; set; }
}
