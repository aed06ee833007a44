/// <summary>
/// What a registration sends: the device and the new army's name and country.
/// </summary>
public class RegistrationData
{
    public string DeviceId { get; set; }

    public string ArmyName { get; set; }

    public string Country { get; set; }

    public string PushWooshHardwareId { get; set; }

    public string BundleId { get; set; }

    public string ClientVersion { get; set; }

    /// <summary>
    /// Where the configuration the server answers with is stored.
    /// </summary>
    public GameConfigurationStorage GameConfigurationStorage { get; set; }

    public MissionStorageContainer MissionStorageContainer { get; set; }
}
