using System;
using Dranera.PocketTroopers.Common;

/// <summary>
/// A room's improvement was upgraded.
/// </summary>
public class RoomUpgradedEventArgs : EventArgs
{
    public RoomUpgradedEventArgs(RoomImprovementName upgradedImprovement)
    {
        UpgradedImprovement = upgradedImprovement;
    }

    public RoomImprovementName UpgradedImprovement { get; private set; }
}
