using System;

using Dranera.PocketTroopers.Common;

/// <summary>
/// The global, rank and local leaderboards, each in the server's order.
/// </summary>
public class LeaderboardsReceivedEventArgs : EventArgs
{
    public LeaderboardsReceivedEventArgs(PlayerStats[] globalLeaderboard, PlayerStats[] rankLeaderboard, PlayerStats[] localLeaderboard)
    {
        GlobalLeaderboard = globalLeaderboard;
        RankLeaderboard = rankLeaderboard;
        LocalLeaderboard = localLeaderboard;
    }

    public PlayerStats[] GlobalLeaderboard { get; private set; }

    public PlayerStats[] RankLeaderboard { get; private set; }

    public PlayerStats[] LocalLeaderboard { get; private set; }
}
