/*
 * Forwards each call to the static PushNotifications API and keeps the push token it reports.
 * RegisterForRemoteNotifications passes PushNotifications_TokenReceived as the callback. When that
 * callback runs, the token is stored in DevicePushToken before DeviceTokenReceived is raised, so
 * handlers can read either one.
 */
using System;

/// <summary>
/// The push notification service of this build, through the push SDK's PushNotifications. The
/// device's push token arrives when the device is registered.
/// </summary>
public class PushNotificationService : IPushNotificationService
{
    public event Action<string> DeviceTokenReceived;

    public string DefaultSoundName
    {
        get { return "default"; }
    }

    /// <summary>
    /// Null until a token has been received.
    /// </summary>
    public string DevicePushToken { get; private set; }

    public string PushWooshHardwareId
    {
        get { return PushNotifications.HardwareId; }
    }

    public void ScheduleLocalNotification(ScheduledPushNotification notification)
    {
        PushNotifications.LocalNotifications.Add(notification);
    }

    public void RegisterForRemoteNotifications()
    {
        PushNotifications.Register(PushNotifications_TokenReceived);
    }

    public void UnregisterForRemoteNotifications()
    {
        PushNotifications.Unregister();
    }

    public void CancelAndClearAllNotifications()
    {
        PushNotifications.LocalNotifications.Clear();
    }

    public void SetReceiverState(string key, bool value)
    {
        PushNotifications.ReceiverStates[key] = value;
    }

    private void PushNotifications_TokenReceived(string token)
    {
        DevicePushToken = token;
        // Copied to a local, so a handler removed between the check and the call cannot leave a
        // null to invoke.
        var handler = DeviceTokenReceived;
        if (handler != null)
        {
            handler(token);
        }
    }
}
