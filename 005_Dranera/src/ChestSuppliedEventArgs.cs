using Dranera.PocketTroopers.Common;

/// <summary>
/// The player's resources after a chest provider supplied its chests.
/// </summary>
public sealed class ChestSuppliedEventArgs : PlayerResourcesEventArgs
{
    public ChestSuppliedEventArgs(Money money, int skillPoints, int soldierXP)
        : base(money, skillPoints, soldierXP)
    {
    }
}
