using System;

/// <summary>
/// The server's clock, as the last answer from the server set it.
/// </summary>
public static class ServerTime
{
    private static TimeSpan offset = TimeSpan.Zero;

    public static DateTime UtcNow
    {
        get { return DateTime.UtcNow + offset; }
    }

    /// <summary>
    /// Takes the server's time from an answer; UtcNow then runs from it.
    /// </summary>
    public static void Synchronize(DateTime serverUtcNow)
    {
        offset = serverUtcNow - DateTime.UtcNow;
    }
}
