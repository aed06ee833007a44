using System;
using Dranera.PocketTroopers.Common;
using UnityEngine;

namespace Dranera.Unity.Common.Core
{
    /// <summary>
    /// Identifies this device to the server. The id is made once and kept in PlayerPrefs.
    /// </summary>
    public static class DeviceIdentity
    {
        private const string DeviceIdKey = "DeviceIdentity.DeviceId";

        public static string GetDeviceId()
        {
            string deviceId = PlayerPrefs.GetString(DeviceIdKey, string.Empty);
            if (string.IsNullOrEmpty(deviceId))
            {
                deviceId = Guid.NewGuid().ToString();
                PlayerPrefs.SetString(DeviceIdKey, deviceId);
                PlayerPrefs.Save();
            }

            return deviceId;
        }

        /// <summary>
        /// The store platform the client is built for.
        /// </summary>
        public static DevicePlatformType GetDevicePlatform()
        {
#if UNITY_IOS
            return DevicePlatformType.Apple;
#else
            return DevicePlatformType.Google;
#endif
        }
    }
}
