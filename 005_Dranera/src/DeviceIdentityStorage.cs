/*
 * Stores a device id together with its SecurityHelper signature through an Android Java plugin,
 * and reads it back only when that signature verifies.
 */
using UnityEngine;

public static class DeviceIdentityStorage
{
    static readonly AndroidJavaObject javaObj;

    static DeviceIdentityStorage()
    {
        // Created once, on first use of the class.
        javaObj = new AndroidJavaObject("com.dranera.guidstorageplugin.GuidStorage");
    }

    public static void WriteDeviceID(string deviceId)
    {
        Logger.Log("Writing to storage device id: " + deviceId, "DEVICE_IDENTITY");
        string sign = SecurityHelper.SignData(deviceId);

        // Stored as the id, a newline, then the signature, which is the layout ReadDeviceID splits
        // on.
        javaObj.Call("writeGuidToFile", deviceId + '\n' + sign);
    }

    public static string ReadDeviceID()
    {
        string deviceId = string.Empty;
        string result = javaObj.Call<string>("readGuidFromFile");
        Logger.Log("Reading device id from file: " + result, "DEVICE_IDENTITY");

        // An empty string is returned when nothing is stored, fewer than two lines are present, or
        // verification fails.
        if (!string.IsNullOrEmpty(result))
        {
            string[] info = result.Split('\n');

            if (info.Length >= 2)
            {
                string stringID = info[0];
                string signature = info[1];

                if (SecurityHelper.VerifyData(stringID, signature))
                {
                    deviceId = stringID;
                }
            }
        }

        return deviceId;
    }
}
