using System;

/// <summary>
/// Tells which soldier slot was selected.
/// </summary>
public class SoldierSlotSelectedEventArgs : EventArgs
{
    public SoldierSlotSelectedEventArgs(SoldierSlot slot)
    {
        Slot = slot;
    }

    public SoldierSlot Slot { get; private set; }
}
