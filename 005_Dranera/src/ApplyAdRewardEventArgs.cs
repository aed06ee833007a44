using Dranera.PocketTroopers.Common;

/// <summary>
/// The player's resources after the reward for a watched ad was applied.
/// </summary>
public sealed class ApplyAdRewardEventArgs : PlayerResourcesEventArgs
{
    public ApplyAdRewardEventArgs(Money money, int skillPoints, int soldierXP)
        : base(money, skillPoints, soldierXP)
    {
    }
}
