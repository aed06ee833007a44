using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Communication.DataTransferObjects;

/// <summary>
/// The player's link to one social network. Connect signs in to the network and links the account
/// to the player on the server; the groups the player has not joined yet are offered for a reward.
/// </summary>
public class SocialConnection
{
    private readonly ISocialNetwork socialNetwork;
    private readonly ISocialConnectionConfiguration configuration;
    private readonly IAuthorizationComponent authorizationComponent;
    private readonly ISocialConnectionComponent socialConnectionComponent;
    private readonly IHasResources resources;
    private string internalId;
    private List<string> joinedGroups = new List<string>();

    /// <summary>
    /// connection is the player's link as the server sent it, or null when the network is not
    /// linked yet.
    /// </summary>
    public SocialConnection(
        SocialNetworkName name,
        ISocialNetwork socialNetwork,
        ISocialConnectionConfiguration configuration,
        IAuthorizationComponent authorizationComponent,
        ISocialConnectionComponent socialConnectionComponent,
        IHasResources resources,
        SocialConnectionDTO connection)
    {
        Name = name;
        this.socialNetwork = socialNetwork;
        this.configuration = configuration;
        this.authorizationComponent = authorizationComponent;
        this.socialConnectionComponent = socialConnectionComponent;
        this.resources = resources;

        if (connection != null)
        {
            SetConnection(connection.InternalId, connection.Groups);
        }
    }

    public event Action ConnectSucceeded;

    public event Action ConnectFailed;

    public SocialNetworkName Name { get; private set; }

    /// <summary>
    /// Whether the network is linked to the player's account.
    /// </summary>
    public bool IsExists
    {
        get { return internalId != null; }
    }

    /// <summary>
    /// The player's id in the network; null while it is not linked.
    /// </summary>
    public string InternalId
    {
        get { return internalId; }
    }

    public IEnumerable<string> JoinedGroups
    {
        get { return joinedGroups; }
    }

    public Money ConnectReward
    {
        get { return configuration.ConnectReward; }
    }

    public SocialNetworkInfo SocialNetworkInfo
    {
        get { return configuration.SocialNetworkInfo; }
    }

    public FriendInviteType FriendInviteType
    {
        get { return socialNetwork.FriendInviteType; }
    }

    /// <summary>
    /// The configured groups the linked player has not joined yet; none while the network is not
    /// linked.
    /// </summary>
    public IEnumerable<SocialNetworkGroup> AvailableGroups
    {
        get
        {
            if (!IsExists)
            {
                return Enumerable.Empty<SocialNetworkGroup>();
            }

            return configuration.Groups
                .Where(group => !joinedGroups.Contains(group.Id))
                .Select(group => new SocialNetworkGroup(group, configuration.JoinGroupReward, socialNetwork, socialConnectionComponent, resources))
                .ToList();
        }
    }

    public void ShowNativeInvitePopup(string title, string message)
    {
        socialNetwork.ShowNativeInvitePopup(title, message);
    }

    public void Connect()
    {
        socialNetwork.LoginSucceed += SocialNetwork_LoginSucceed;
        socialNetwork.ErrorOccurred += SocialNetwork_ErrorOccurred;
        socialNetwork.LogIn();
    }

    /// <summary>
    /// Takes the link as the server holds it: the player's id in the network and the groups joined.
    /// </summary>
    public void SetConnection(string id, IEnumerable<string> groups)
    {
        internalId = id;
        joinedGroups = groups == null ? new List<string>() : groups.ToList();
    }

    private void UnsubscribeFromSocialNetwork()
    {
        socialNetwork.LoginSucceed -= SocialNetwork_LoginSucceed;
        socialNetwork.ErrorOccurred -= SocialNetwork_ErrorOccurred;
    }

    private void SocialNetwork_LoginSucceed(SocialNetworkAccessData data)
    {
        UnsubscribeFromSocialNetwork();

        var connectData = new SocialConnectData
        {
            SocialId = data.AccessToken.UserId,
            AccessToken = data.AccessToken.AccessToken
        };
        var operation = authorizationComponent.ConnectToSocialNetwork(connectData);
        operation.Succeeded += AuthorizationComponent_ConnectSucceeded;
        operation.Failed += AuthorizationComponent_ConnectFailed;
        operation.Send();
    }

    private void SocialNetwork_ErrorOccurred(SocialNetworkErrorEventArgs e)
    {
        Logger.LogWarning(string.Format("{0} connect failed: {1}", Name, e.ErrorDescription), LogTag.Social);
        UnsubscribeFromSocialNetwork();
        OnConnectFailed();
    }

    private void AuthorizationComponent_ConnectSucceeded(SocialNetworkConnectEventArgs e)
    {
        SetConnection(e.InternalId, e.Groups);
        resources.SetResources(e.Balance, e.SkillPoints);
        OnConnectSucceeded();
    }

    private void AuthorizationComponent_ConnectFailed(Dranera.Unity.Common.Networking.ResponseErrorEventArgs e)
    {
        Logger.LogWarning(string.Format("{0} connect failed: {1}", Name, e.Message), LogTag.Social);
        OnConnectFailed();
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
}
