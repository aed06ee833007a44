using System.Globalization;

/// <summary>
/// Writes numbers with their digits grouped, e.g. 1234567.5 as "1,234,567.5".
/// </summary>
public static class FormatNumberWithDelimiters
{
    /// <summary>
    /// Groups the integer part's digits and writes at most maxFractionDigits decimals, dropping
    /// trailing zeros.
    /// </summary>
    public static string GetFormatedDouble(double value, char groupDelimiter = ',', char decimalDelimiter = '.', int groupSize = 3, int maxFractionDigits = 2)
    {
        var format = new NumberFormatInfo
        {
            NumberGroupSeparator = groupDelimiter.ToString(),
            NumberDecimalSeparator = decimalDelimiter.ToString(),
            NumberGroupSizes = new[] { groupSize }
        };

        return value.ToString("#,0." + new string('#', maxFractionDigits), format);
    }

    public static string GetFormatedLongInteger(long value, char groupDelimiter = ',', int groupSize = 3)
    {
        var format = new NumberFormatInfo
        {
            NumberGroupSeparator = groupDelimiter.ToString(),
            NumberGroupSizes = new[] { groupSize }
        };

        return value.ToString("#,0", format);
    }
}
