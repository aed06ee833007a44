using System;
using UnityEngine;

/// <summary>
/// <see cref="DateTime"/> extension class.
/// </summary>
public static class DateTimeExtender
{    
    /// <summary>
    /// Returns string view of time difference using up to two large time units (e.g. "10d 3h", "2h 5m" etc...).
    /// </summary>
    public static string ToShortString(this TimeSpan span)
    {
        // Example: 1 day 3 hours 20 minutes gives "1d 3h"; smaller units are dropped, not rounded.
        if (span.TotalDays >= 1)
        {
            // The format string is also the translation key; the translated text is used as the
            // format.
            return string.Format(Loc.GetTranslation("Time", "{0}d {1}h"), span.Days, span.Hours);
        }

        if (span.TotalHours >= 1)
        {
            return string.Format(Loc.GetTranslation("Time", "{0}h {1}m"), span.Hours, span.Minutes);
        }

        if (span.TotalMinutes >= 1)
        {
            return string.Format(Loc.GetTranslation("Time", "{0}m {1}s"), span.Minutes, span.Seconds);
        }

        // Below one minute only seconds are shown, so 0.8 seconds gives "0s".
        return string.Format(Loc.GetTranslation("Time", "{0}s"), span.Seconds);        
    }

    /// <summary>
    /// Returns string view of time difference using single time unit (e.g. "10d", "2h" etc...).
    /// </summary>
    public static string ToShortSingleString(this TimeSpan span)
    {
        // The second unit is added only when it is nonzero: exactly 2 days gives "2d", and 2 days
        // 5 hours gives "2d 5h".
        if (span.TotalDays >= 1)
        {
            if (span.Hours == 0)
            {
                return string.Format(Loc.GetTranslation("Time", "{0}d"), span.Days);
            }

            return string.Format(Loc.GetTranslation("Time", "{0}d {1}h"), span.Days, span.Hours);
        }

        if (span.TotalHours >= 1)
        {
            if (span.Minutes == 0)
            {
                return string.Format(Loc.GetTranslation("Time", "{0}h"), span.Hours);
            }

            return string.Format(Loc.GetTranslation("Time", "{0}h {1}m"), span.Hours, span.Minutes);
        }

        if (span.TotalMinutes >= 1)
        {
            if (span.Seconds == 0)
            {
                return string.Format(Loc.GetTranslation("Time", "{0}m"), span.Minutes);
            }

            return string.Format(Loc.GetTranslation("Time", "{0}m {1}s"), span.Minutes, span.Seconds);
        }

        return string.Format(Loc.GetTranslation("Time", "{0}s"), span.Seconds);            
    }

    /// <summary>
    /// Format: 00:00:00
    /// </summary>
    public static string ToLongHourBasedString(this TimeSpan span)
    {
        // Hours are total hours, not capped at 24: 1 day 2:03:04 gives "26:03:04".
        return string.Format("{0:00}:{1:00}:{2:00}", (int)span.TotalHours, span.Minutes, span.Seconds);
    }
}
