/*
 * Rebuilds the inbox on each full refresh the view asks for: it requests the player's uncollected
 * messages and, once they arrive, clears the view and adds rows in a fixed order. Friend-help and
 * ladder-result messages become rows; messages of any other kind are skipped. After them come the
 * social login offer, the group rows of each connection and the invite row. The view then
 * renumbers its rows and ReadyToShow is raised.
 */
using System;
using System.Linq;
using Dranera.PocketTroopers.Networking.Data.Responses;
using UnityEngine;

/// <summary>
/// Fills the inbox: the server's uncollected messages, then an offer to connect a social network
/// while none is connected, the groups still to join, and the friends invitation. ReadyToShow is
/// raised once the list is built.
/// </summary>
public class InboxPresenter : MonoBehaviour
{
    [SerializeField]
    private InboxView inboxView;

    public event Action ReadyToShow;

    private IPlayerComponent PlayerComponent
    {
        get { return GameContext.Game.ComponentContainer.GetComponent<IPlayerComponent>(); }
    }

    private void Awake()
    {
        // Without this subscription the view's FullRefresh reaches nothing, and the inbox is
        // fetched only when UpdateContent is called directly.
        inboxView.FullRefreshRequested += UpdateContent;
    }

    public void UpdateContent()
    {
        var operation = PlayerComponent.GetInboxMessages();
        operation.Succeeded += PlayerComponent_GetInboxMessagesSucceeded;
        operation.Send();
    }

    private void PlayerComponent_GetInboxMessagesSucceeded(InboxMessagesReceivedEventArgs e)
    {
        var player = GameContext.Game.Player;
        var socialConnections = player.SocialConnections;

        // Clearing first keeps a second refresh from stacking a duplicate of every row.
        inboxView.Clear();

        foreach (var message in e.Messages)
        {
            var friendHelp = message as FriendHelpInboxItemData;
            if (friendHelp != null)
            {
                inboxView.Add(new FriendHelpInboxItem(friendHelp, player, PlayerComponent, player.InboxMessagesCounter, FindVkUser(socialConnections, friendHelp.FriendVkId)));
            }

            var ladderResult = message as LadderResultInboxItemData;
            if (ladderResult != null)
            {
                inboxView.Add(new LadderResultInboxItem(ladderResult, player, PlayerComponent, player.InboxMessagesCounter));
            }
        }

        // Any() is needed as well: with no social connections at all, no login row is offered.
        if (socialConnections.Any() && !socialConnections.HasConnectedSocialNetworks)
        {
            inboxView.Add(new SocialNetworkLoginInboxItem(socialConnections));
        }

        foreach (var socialConnection in socialConnections)
        {
            foreach (var group in socialConnection.AvailableGroups)
            {
                inboxView.Add(new JoinGroupInboxItem(group), socialConnection);
            }
        }

        inboxView.Add(new InviteFriendsInboxItem());
        inboxView.Refresh();

        OnReadyToShow();
    }

    /// <summary>
    /// The friend's VK profile, if the friend is among the player's VK friends who play the game.
    /// </summary>
    private static SocialNetworkUser FindVkUser(SocialConnections socialConnections, string vkId)
    {
        long id;
        // A VK id that does not parse as a long, such as "abc", gives null instead of throwing.
        var vkUser = long.TryParse(vkId, out id) ? socialConnections.FindVkFriend(id) : null;
        if (vkUser == null)
        {
            return null;
        }

        return new SocialNetworkUser
        {
            Id = vkId,
            FirstName = vkUser.FirstName,
            LastName = vkUser.LastName,
            AvatarURL = vkUser.AvatarURL
        };
    }

    private void OnReadyToShow()
    {
        // The local copy stops a handler removed between the null check and the call from causing
        // a null call.
        var handler = ReadyToShow;
        if (handler != null)
        {
            handler();
        }
    }
}
