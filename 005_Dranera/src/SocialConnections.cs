using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers;

/// <summary>
/// The player's social connections, one per network, and the player's VK link: the VK session, the
/// VK groups joined for a reward and the VK friends who play the game.
/// </summary>
public class SocialConnections : IEnumerable<SocialConnection>
{
    private readonly List<SocialConnection> connections;
    private readonly VKManager vkManager;
    private readonly ISocialConnectionComponent vkSocialConnectionComponent;
    private readonly IHasResources resources;
    private readonly GameConfigProvider configProvider = new GameConfigProvider();
    private List<VKUser> vkFriends = new List<VKUser>();
    private VKConnectionData vkConnection;

    /// <summary>
    /// vkConnection is the player's VK link as the server sent it, or null when VK is not linked.
    /// </summary>
    public SocialConnections(IEnumerable<SocialConnection> connections, VKManager vkManager, ISocialConnectionComponent vkSocialConnectionComponent, IHasResources resources, VKConnectionData vkConnection)
    {
        this.connections = connections.ToList();
        this.vkManager = vkManager;
        this.vkSocialConnectionComponent = vkSocialConnectionComponent;
        this.resources = resources;
        this.vkConnection = vkConnection;

        foreach (var connection in this.connections)
        {
            // A VK link made through the selection popup is the player's VK link too.
            var linked = connection;
            if (linked.Name == SocialNetworkName.VK)
            {
                linked.ConnectSucceeded += () => this.vkConnection = new VKConnectionData(linked.JoinedGroups.ToArray(), long.Parse(linked.InternalId));
            }

            connection.ConnectSucceeded += OnConnectSucceeded;
            connection.ConnectFailed += OnConnectFailed;
        }

        vkManager.AppFriendsReceived += VKManager_AppFriendsReceived;
    }

    public event Action ConnectSucceeded;

    public event Action ConnectFailed;

    public event Action<EventArgs> DisconnectSucceeded;

    public event Action<string> JoinGroup;

    public event Action JoinGroupFailed;

    public bool HasConnectedSocialNetworks
    {
        get { return HasVKConnection || connections.Any(connection => connection.IsExists); }
    }

    public bool IsLoggedInVK
    {
        get { return vkManager.IsLoggedIn; }
    }

    public bool HasVKConnection
    {
        get { return vkConnection != null; }
    }

    public long VkPlayerId
    {
        get { return vkConnection.InternalId; }
    }

    public bool CanJoinVkGamesGroup
    {
        get { return CanJoinVkGroup(configProvider.GetVkGamesGroupId()); }
    }

    public bool CanJoinVkTroopsGroup
    {
        get { return CanJoinVkGroup(configProvider.GetVkTroopsGroupId()); }
    }

    /// <summary>
    /// Called when VK is linked to the player, with the link the server sent; the VK connection
    /// takes it too.
    /// </summary>
    public void SetVkConnection(VKConnectionData connection)
    {
        vkConnection = connection;
        connections.First(link => link.Name == SocialNetworkName.VK).SetConnection(connection.InternalId.ToString(), connection.Groups);
    }

    public bool CanJoinVkGroup(string groupId)
    {
        return HasVKConnection && !vkConnection.HasGroup(groupId);
    }

    /// <summary>
    /// Collects the reward for the VK group from the server; JoinGroup or JoinGroupFailed tells the
    /// outcome.
    /// </summary>
    public void JoinVKGroup(string groupId)
    {
        var operation = vkSocialConnectionComponent.JoinGroup(SocialNetworkName.VK, groupId);
        operation.Succeeded += VkSocialConnectionComponent_JoinGroupSucceeded;
        operation.Failed += VkSocialConnectionComponent_JoinGroupFailed;
        operation.Send();
    }

    /// <summary>
    /// Looks the friend up among the VK friends who play the game, as VK last sent them; null when
    /// there is no such friend.
    /// </summary>
    public VKUser FindVkFriend(long vkId)
    {
        return vkFriends.Find(friend => friend.Id == vkId);
    }

    public IEnumerator<SocialConnection> GetEnumerator()
    {
        return connections.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    private void VKManager_AppFriendsReceived(VKFriendsResponse friends)
    {
        vkFriends = friends.VKUsers;
    }

    private void VkSocialConnectionComponent_JoinGroupSucceeded(JoinGroupEventArgs e)
    {
        vkConnection.AddGroup(e.GroupId);
        resources.SetResources(e.Balance, e.SkillPoints);
        OnJoinGroup(e.GroupId);
    }

    private void VkSocialConnectionComponent_JoinGroupFailed(Dranera.Unity.Common.Networking.ResponseErrorEventArgs e)
    {
        Logger.LogWarning("Join VK group failed. " + e.Message, LogTag.Vk);
        OnJoinGroupFailed();
    }

    private void OnConnectSucceeded()
    {
        var handler = ConnectSucceeded;
        if (handler != null)
        {
            handler();
        }
    }

    private void OnConnectFailed()
    {
        var handler = ConnectFailed;
        if (handler != null)
        {
            handler();
        }
    }

    private void OnJoinGroup(string groupId)
    {
        var handler = JoinGroup;
        if (handler != null)
        {
            handler(groupId);
        }
    }

    private void OnJoinGroupFailed()
    {
        var handler = JoinGroupFailed;
        if (handler != null)
        {
            handler();
        }
    }
}
