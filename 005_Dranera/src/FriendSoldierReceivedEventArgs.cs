using System;

using Dranera.PocketTroopers.Common.Simulation;

/// <summary>
/// The friend's soldier lent to the player for the coming battle.
/// </summary>
public class FriendSoldierReceivedEventArgs : EventArgs
{
    public FriendSoldierReceivedEventArgs(SoldierInfo soldier)
    {
        Soldier = soldier;
    }

    public SoldierInfo Soldier { get; private set; }
}
