using System;

/// <summary>
/// Raised once the arsenal's extra slots are unlocked.
/// </summary>
public class ArsenalExtraSlotsUnlockedEventArgs : EventArgs
{
}
