/*
 * Shows an on-screen button that plays an AdColony video ad for a single zone when one is ready.
 * Start sets the app and zone ids, configures AdColony with them and registers an availability
 * callback.
 */
using UnityEngine;

public class TestAdColony : MonoBehaviour
{
    private string appVersion = "1.0";
    private string appId = string.Empty;
    private string zoneString = string.Empty;

    public void Start()
    {
        // ConfigureZoneString runs first so Configure receives the ids it sets.
        ConfigureZoneString();

        AdColony.Configure(appVersion, appId, new[] { zoneString });
        AdColony.OnAdAvailabilityChange = OnAdAvailabilityChange;
    }

    private void Update()
    {
    }

    public void ConfigureZoneString()
    {
        appId = "YOUR_ADCOLONY_APP_ID";
        zoneString = "YOUR_ADCOLONY_ZONE_ID";
    }

    public void OnAdAvailabilityChange(bool availability, string zoneId)
    {
    }

    public void OnGUI()
    {
        if (GUILayout.Button("Show Video"))
        {
            // Availability is checked on each click; when no video is ready only a log entry is
            // written.
            if (AdColony.IsVideoAvailable(zoneString))
            {
                Debug.Log(gameObject.name + " triggered playing a video ad.");
                AdColony.ShowVideoAd(zoneString);
            }
            else
            {
                Debug.Log(gameObject.name + " tried to trigger playing an ad, but the video is not available yet.");
            }
        }
    }
}
