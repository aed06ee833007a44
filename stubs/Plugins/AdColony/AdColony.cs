// Stand-in for the AdColony SDK: every configured zone has a video ready, and showing one plays it at once.
using System;
using System.Collections.Generic;

public static class AdColony
{
    private static readonly List<string> zones = new List<string>();

    /// <summary>
    /// (available, zone id).
    /// </summary>
    public static Action<bool, string> OnAdAvailabilityChange;

    public static void Configure(string appVersion, string appId, string[] zoneIds)
    {
        zones.Clear();
        zones.AddRange(zoneIds);
    }

    public static bool IsVideoAvailable(string zoneId)
    {
        return zones.Contains(zoneId);
    }

    /// <summary>
    /// Returns whether a video was played.
    /// </summary>
    public static bool ShowVideoAd(string zoneId)
    {
        return IsVideoAvailable(zoneId);
    }
}
