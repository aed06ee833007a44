using System;
using Dranera.PocketTroopers.Common;

/// <summary>
/// A ladder's leaderboard, its participants in the server's order.
/// </summary>
public class LadderLeaderboardReceivedEventArgs : EventArgs
{
    public LadderLeaderboardReceivedEventArgs(LadderLeaderboard leaderboard)
    {
        Leaderboard = leaderboard;
    }

    public LadderLeaderboard Leaderboard { get; private set; }
}
