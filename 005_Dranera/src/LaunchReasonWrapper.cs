/// <summary>
/// Why the application was launched: "LocalNotification", "RemoteNotification", or "Direct" when
/// the player started it.
/// </summary>
public static class LaunchReasonWrapper
{
    public static string GetLaunchReason()
    {
        return "Direct";
    }
}
