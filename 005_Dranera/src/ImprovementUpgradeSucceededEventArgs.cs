using Dranera.PocketTroopers.Common;

/// <summary>
/// An improvement was upgraded: its new level and the player's new balance.
/// </summary>
public class ImprovementUpgradeSucceededEventArgs : PlayerResourcesOperationEventArgs
{
    public ImprovementUpgradeSucceededEventArgs(RoomImprovementName improvementName, int level, Money balance, int skillPoints)
        : base(balance, skillPoints)
    {
        ImprovementName = improvementName;
        Level = level;
    }

    public RoomImprovementName ImprovementName { get; private set; }

    public int Level { get; private set; }
}
