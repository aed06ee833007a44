/// <summary>
/// Why the application was launched: "LocalNotification", "RemoteNotification", or "Normal" when
/// the player started it.
/// </summary>
public static class LaunchReasonWrapper
{
    public static string GetLaunchReason()
    {
        return "Normal";
    }
}
