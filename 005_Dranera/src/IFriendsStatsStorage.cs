/*
 * Refreshes friends' stats, signals completion through an event, and returns the stats as a list.
 */
using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

public interface IFriendsStatsStorage
{
    event Action FriendsStatsRefreshed;

    void RefreshFriendsStats();

    List<PlayerStats> GetFriendsStats();
}
