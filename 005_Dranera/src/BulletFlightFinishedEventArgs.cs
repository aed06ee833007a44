using System;

/// <summary>
/// Tells that a bullet has reached its target.
/// </summary>
public class BulletFlightFinishedEventArgs : EventArgs
{
}
