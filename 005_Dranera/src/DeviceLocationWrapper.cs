using System.Globalization;

/// <summary>
/// The device's country, from its locale.
/// </summary>
public static class DeviceLocationWrapper
{
    /// <summary>
    /// The two-letter country code of the device's culture, or "US" when the culture names no
    /// country.
    /// </summary>
    public static string GetDeviceLocaleCountryCode()
    {
        var culture = CultureInfo.CurrentCulture;
        return culture.IsNeutralCulture || culture.Equals(CultureInfo.InvariantCulture) ? "US" : new RegionInfo(culture.Name).TwoLetterISORegionName;
    }
}
