using System;

/// <summary>
/// A countdown a view can show.
/// </summary>
public interface ITimerInfo
{
    TimeSpan TimeRemaining { get; }
}
