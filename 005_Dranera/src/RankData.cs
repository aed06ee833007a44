using Dranera.PocketTroopers.Common;

/// <summary>
/// One rank as the rank list shows it.
/// </summary>
public class RankData
{
    public RankData(PlayerRank rank, string displayName, string gameRatingRange, int virtualMoneyRewardWin)
    {
        Rank = rank;
        DisplayName = displayName;
        GameRatingRange = gameRatingRange;
        VirtualMoneyRewardWin = virtualMoneyRewardWin;
    }

    public PlayerRank Rank { get; private set; }

    public string DisplayName { get; private set; }

    /// <summary>
    /// The game ratings the rank covers, written for display.
    /// </summary>
    public string GameRatingRange { get; private set; }

    public int VirtualMoneyRewardWin { get; private set; }
}
