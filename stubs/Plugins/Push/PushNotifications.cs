// Stand-in for the push notification service's SDK: registering the device gives it an id at the service, kept on the device (in PlayerPrefs) until it unregisters, and a push token; local notifications and receiver states are kept as they are set.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class PushNotifications
{
    private const string HardwareIdKey = "PushNotifications.HardwareId";

    /// <summary>
    /// The local notifications scheduled and not cleared, in order.
    /// </summary>
    public static readonly List<object> LocalNotifications = new List<object>();

    /// <summary>
    /// Whether each kind of notification is received, by key.
    /// </summary>
    public static readonly Dictionary<string, bool> ReceiverStates = new Dictionary<string, bool>();

    /// <summary>
    /// The device's id at the service; empty while the device is not registered.
    /// </summary>
    public static string HardwareId
    {
        get { return PlayerPrefs.GetString(HardwareIdKey, string.Empty); }
    }

    /// <summary>
    /// Registers the device, which keeps the id of its first registration, and hands a new push token to tokenReceived.
    /// </summary>
    public static void Register(Action<string> tokenReceived)
    {
        if (HardwareId.Length == 0)
        {
            PlayerPrefs.SetString(HardwareIdKey, Guid.NewGuid().ToString("N"));
        }

        tokenReceived(Guid.NewGuid().ToString("N"));
    }

    public static void Unregister()
    {
        PlayerPrefs.SetString(HardwareIdKey, string.Empty);
    }
}
