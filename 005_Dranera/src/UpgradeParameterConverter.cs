using System.Globalization;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;

/// <summary>
/// Writes a room improvement's parameter value for display: factors as percentages, durations in
/// time units, other values as whole numbers.
/// </summary>
public static class UpgradeParameterConverter
{
    public static string GetParameterString(RoomImprovementName improvementName, RoomImprovementParameterName parameterName, double value)
    {
        switch (parameterName)
        {
            case RoomImprovementParameterName.SpeedFactor:
                return string.Format(CultureInfo.InvariantCulture, "{0}%", System.Math.Round(value * 100));
            case RoomImprovementParameterName.Duration:
                return System.TimeSpan.FromSeconds(value).ToShortString();
            default:
                return FormatNumberWithDelimiters.GetFormatedDouble(value);
        }
    }
}
