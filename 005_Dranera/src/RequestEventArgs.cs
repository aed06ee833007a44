using System;

/// <summary>
/// A request to show a rewarded video.
/// </summary>
public class RequestEventArgs : EventArgs
{
}
