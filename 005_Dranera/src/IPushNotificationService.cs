using System;

public interface IPushNotificationService
{
    string DefaultSoundName { get; }

    string DevicePushToken { get; }

    string PushWooshHardwareId { get; }

    void ScheduleLocalNotification(ScheduledPushNotification notification);

    /// <summary>
    /// Delivers the device token as a string once the platform provides it.
    /// </summary>
    event Action<string> DeviceTokenReceived;

    /// <summary>
    /// Asks service to register for push notifications.
    /// </summary>
    void RegisterForRemoteNotifications();

    /// <summary>
    /// Asks service to unregister for push notifications.
    /// </summary>
    void UnregisterForRemoteNotifications();

    void CancelAndClearAllNotifications();

    void SetReceiverState(string key, bool value);
}
