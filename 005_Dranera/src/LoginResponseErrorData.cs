/// <summary>
/// Login failure reason plus DeviceArmyName, which starts empty rather than null.
/// </summary>
public class LoginResponseErrorData
{
    public LoginResponseErrorData()
    {
        DeviceArmyName = string.Empty;
    }

    public AuthorizationFailureReason FailureReason { get; set; }

    public string DeviceArmyName { get; set; }
}
