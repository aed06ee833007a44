/*
 * Extension methods that turn a TimeSpan into short display text. The first two pick the largest
 * unit the span reaches through TotalDays, TotalHours and TotalMinutes, then write that unit and
 * the next smaller one. Each pattern is fetched through Loc.GetTranslation under "Time", so
 * translations decide the final wording.
 */
using System;

public static class DateTimeUtility
{
    public static string ToShortString(this TimeSpan span)
    {
        // With the untranslated pattern, 1 day 2 hours 30 minutes gives "1d 2h": smaller units are
        // dropped, not rounded.
        if (span.TotalDays >= 1)
        {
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

        // Under a minute, fractions are truncated, so 0.9 s gives "0s". Negative spans also end
        // here because every Total check fails.
        return string.Format(Loc.GetTranslation("Time", "{0}s"), span.Seconds);
    }

    public static string ToShortSingleString(this TimeSpan span)
    {
        if (span.TotalDays >= 1)
        {
            // Drops a zero second unit, so exactly 2 days gives "2d" rather than "2d 0h".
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

    public static string ToLongHourBasedString(this TimeSpan span)
    {
        // Hours come from TotalHours truncated and are not capped at 24, so 26 h 5 m 3 s gives
        // "26:05:03".
        return string.Format("{0:00}:{1:00}:{2:00}", (int)span.TotalHours, span.Minutes, span.Seconds);
    }

    /// <summary>
    /// The largest unit and the next one down, as ToShortString writes them; with
    /// omitZeroComponent a zero smaller unit is dropped, as ToShortSingleString does.
    /// </summary>
    public static string ToShortCoupleTimeComonentString(this TimeSpan span, bool omitZeroComponent)
    {
        return omitZeroComponent ? span.ToShortSingleString() : span.ToShortString();
    }
}
