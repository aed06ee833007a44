using System;

using Dranera.PocketTroopers.Common;

/// <summary>
/// The stats of the player's friends, as the server sent them.
/// </summary>
public class FriendsStatsReceivedEventArgs : EventArgs
{
    public FriendsStatsReceivedEventArgs(PlayerStats[] stats)
    {
        PlayersStats = stats;
    }

    public PlayerStats[] PlayersStats { get; private set; }
}
