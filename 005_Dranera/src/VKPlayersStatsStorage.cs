/*
 * Keeps a ranking of the local player and VK friends, plus a cache of friends' army data.
 * RefreshPlayersStats always refreshes the player's own entry and re-sorts. It fetches friends'
 * stats from the server only when logged into VK and the last good fetch is over ten minutes old.
 * Otherwise it raises PlayersStatsRefreshed at once; a fetch raises it from its success or failure
 * callback. Logging out of VK clears both caches and the fetch time.
 */
using System;
using System.Collections.Generic;
using Dranera.PocketTroopers;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Networking.Data;
using Dranera.Unity.Common.Networking;

public class VKPlayersStatsStorage
{
    /// <summary>
    /// Ten minutes. It sets both how often friends' stats are fetched again and how long a cached
    /// friend army is returned.
    /// </summary>
    private readonly TimeSpan refreshRate = new TimeSpan(0, 10, 0);

    private Player player;

    private ISocialConnectionComponent playerComponent;

    /// <summary>
    /// MinValue makes NeedsUpdate true on the first call and again after Reset.
    /// </summary>
    private DateTime lastUpdateTime = DateTime.MinValue;

    private List<PlayerStats> playersStatsData = new List<PlayerStats>();

    private Dictionary<long, FriendArmy> friendArmies = new Dictionary<long, FriendArmy>();

    /// <summary>
    /// The id of the latest LoadFriendArmy call. Both army callbacks read it, so a result is stored
    /// under whichever id was requested last.
    /// </summary>
    private long loadindFriendVKId;

    public VKPlayersStatsStorage(Player player, ISocialConnectionComponent playerComponent, AuthorizationController authorizationController)
    {
        this.player = player;
        this.playerComponent = playerComponent;

        authorizationController.VkLoggedOut += AuthorizationController_VkLoggedOut;
    }

    public event Action<long> FriendArmyLoadedSucceeded;
    public event Action<long> FriendArmyLoadedFailed;
    public event Action PlayersStatsRefreshed;

    public void RefreshPlayersStats()
    {
        UpdatePlayerStats();

        if (NeedsUpdate && player.SocialConnections.IsLoggedInVK)
        {
            SendGetVkFriendsStatsRequest();
        }
        else
        {
            OnPlayersStatsRefreshed();
        }
    }

    /// <summary>
    /// Returns the list as it is now. A fetch started by the refresh replaces the list later, so
    /// callers wanting those results should wait for PlayersStatsRefreshed.
    /// </summary>
    public IEnumerable<PlayerStats> GetPlayersStats()
    {
        RefreshPlayersStats();

        return playersStatsData;
    }

    public bool TryGetFriendArmy(long friendVKId, out FriendSoldiersData armyData)
    {
        armyData = null;

        // True only for an entry younger than ten minutes. Stale entries stay until they are
        // overwritten or Reset runs.
        if (friendArmies.ContainsKey(friendVKId) &&
            DateTime.UtcNow - friendArmies[friendVKId].TimeStamp < refreshRate)
        {
            armyData = friendArmies[friendVKId].ArmyData;

            return true;
        }

        return false;
    }

    public void LoadFriendArmy(long friendVKId)
    {
        loadindFriendVKId = friendVKId;

        var request = playerComponent.GetFriendArmy(friendVKId.ToString());
        request.Succeeded += PlayerComponent_GetVKFriendArmySucceeded;
        request.Failed += PlayerComponent_GetVKFriendArmyFailed;
        request.Send();
    }

    private bool NeedsUpdate
    {
        get
        {
            // Strictly longer than ten minutes. A fetch made nine minutes ago gives false.
            return (DateTime.UtcNow - lastUpdateTime) > refreshRate;
        }
    }

    private void SendGetVkFriendsStatsRequest()
    {
        Logger.Log("VKFriendsStorage: Loading vk friends.", "VK", 2);

        var request = playerComponent.GetFriendsStats();
        request.Succeeded += PlayerComponent_GetVkFriendsStatsSucceeded;
        request.Failed += PlayerComponent_GetVkFriendsStatsFailed;
        request.Send();
    }

    private void UpdatePlayerStats()
    {
        // The player's own entry is found by id. It is added when missing and updated in place
        // otherwise.
        var selfStats = playersStatsData.Find(s => s.PlayerId == player.Id);

        if (selfStats == null)
        {
            InsertPlayerStats();
        }
        else
        {
            selfStats.BattlesWon = player.BattlesWon;
            selfStats.CampaignMissionId = player.Campaign.CurrentMissionId;
            selfStats.GameRating = player.GameRating;
            // Position is cleared here and set again by SortStats just after.
            selfStats.Position = 0;
        }

        SortStats();
    }

    private void Reset()
    {
        lastUpdateTime = DateTime.MinValue;
        playersStatsData.Clear();
        friendArmies.Clear();
    }

    private void InsertPlayerStats()
    {
        // VkId is 0 when the player has no VK connection.
        playersStatsData.Add(new PlayerStats()
        {
            BattlesWon = player.BattlesWon,
            CampaignMissionId = player.Campaign.CurrentMissionId,  
            Country = player.Country, 
            GameRating = player.GameRating, 
            PlayerId = player.Id, 
            PlayerName = player.Army.Name, 
            Position = 0, 
            VkId = player.SocialConnections.HasVKConnection ? player.SocialConnections.VkPlayerId : 0L
        });
    }

    private void SortStats()
    {
        // Sorts by GameRating from high to low, then by BattlesWon from high to low. Ratings 1500
        // with 7 wins, 1500 with 3 wins and 1200 get positions 1, 2 and 3. Positions are
        // one-based.
        playersStatsData.Sort(delegate(PlayerStats t1, PlayerStats t2)
        {
            if (t1.GameRating != t2.GameRating)
            {
                return t2.GameRating.CompareTo(t1.GameRating);
            }

            return t2.BattlesWon.CompareTo(t1.BattlesWon);
        });

        for (int i = 0; i < playersStatsData.Count; i++)
        {
            playersStatsData[i].Position = i + 1;
        }
    }

    private void OnFriendArmyLoadedFailed(long vkId)
    {
        // The handler is copied to a local so the null check and the call see the same delegate.
        var handler = FriendArmyLoadedFailed;
        if (handler != null)
        {
            handler(vkId);
        }
    }

    private void OnFriendArmyLoadedSucceeded(long vkId)
    {
        var handler = FriendArmyLoadedSucceeded;
        if (handler != null) handler(vkId);
    }

    private void OnPlayersStatsRefreshed()
    {
        var handler = PlayersStatsRefreshed;
        if (handler != null)
        {
            handler();
        }
    }

    private void AuthorizationController_VkLoggedOut(LogoutEventArgs args)
    {
        Reset();
    }

    private void PlayerComponent_GetVkFriendsStatsFailed(ResponseErrorEventArgs args)
    {
        Logger.LogWarning("Failed to load vk friends. " + args.Message, "NETWORKING");

        // A failure still raises the refresh event. It leaves lastUpdateTime as it was, so the
        // next refresh tries again.
        OnPlayersStatsRefreshed();
    }

    private void PlayerComponent_GetVkFriendsStatsSucceeded(FriendsStatsReceivedEventArgs args)
    {
        Logger.Log(string.Format("VK friends loaded successfully. Loaded {0} friends.", args.PlayersStats.Length), "NETWORKING", 2);

        // The server's list replaces the local one, then the player's own entry is added or
        // updated and everything is sorted again.
        playersStatsData = new List<PlayerStats>(args.PlayersStats);
        lastUpdateTime = DateTime.UtcNow;

        UpdatePlayerStats();

        OnPlayersStatsRefreshed();
    }

    private void PlayerComponent_GetVKFriendArmyFailed(ResponseErrorEventArgs e)
    {
        OnFriendArmyLoadedFailed(loadindFriendVKId);
    }

    private void PlayerComponent_GetVKFriendArmySucceeded(FriendSoldiersData armyData)
    {
        FriendArmy friendArmy = new FriendArmy()
        {
            ArmyData = armyData,
            TimeStamp = DateTime.UtcNow
        };

        // A reload of the same friend overwrites the old entry and its time.
        if (friendArmies.ContainsKey(loadindFriendVKId))
        {
            friendArmies[loadindFriendVKId] = friendArmy;
        }
        else
        {
            friendArmies.Add(loadindFriendVKId, friendArmy);
        }

        OnFriendArmyLoadedSucceeded(loadindFriendVKId);
    }

    /// <summary>
    /// Army data together with the UTC time it arrived, used for the ten-minute freshness check.
    /// </summary>
    private class FriendArmy
    {
        public FriendSoldiersData ArmyData { get; set; }

        public DateTime TimeStamp { get; set; }
    }
}
