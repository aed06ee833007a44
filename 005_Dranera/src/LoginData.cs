/// <summary>
/// What a login sends: the device, and the versions of what the client has stored, so the server
/// sends only what changed.
/// </summary>
public class LoginData
{
    public string DeviceId { get; set; }

    public string PushWooshHardwareId { get; set; }

    /// <summary>
    /// Where the configuration the server answers with is stored.
    /// </summary>
    public GameConfigurationStorage GameConfigurationStorage { get; set; }

    public MissionStorageContainer MissionStorageContainer { get; set; }
}
