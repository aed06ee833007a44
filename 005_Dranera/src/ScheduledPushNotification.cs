/// <summary>
/// A local notification to show later.
/// </summary>
public class ScheduledPushNotification
{
}
