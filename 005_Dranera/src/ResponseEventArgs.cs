using System;

/// <summary>
/// The end of a rewarded video.
/// </summary>
public class ResponseEventArgs : EventArgs
{
}
