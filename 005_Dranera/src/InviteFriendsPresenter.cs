/*
 * Works in two steps: UpdateContent subscribes to the VKManager singleton and requests friends
 * outside the app, and the response handler fills the grid with one name label per friend and
 * raises ReadyToShow. A later tap on send raises SendingInvites, then sends one invitation to each
 * friend in the stored list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lists the player's VK friends who do not play the game and sends them the invitation when the
/// player taps send. ReadyToShow is raised once the friends are listed, SendingInvites when the
/// invitations go out.
/// </summary>
public class InviteFriendsPresenter : MonoBehaviour
{
    [SerializeField]
    private UIGrid friendsGrid;

    [SerializeField]
    private UILabel friendNamePrefab;

    [SerializeField]
    private UIEventButton sendButton;

    /// <summary>
    /// Starts empty, so a tap on send before any response sends nothing; each response replaces the
    /// whole list.
    /// </summary>
    private List<VKUser> friends = new List<VKUser>();

    public event Action ReadyToShow;

    public event Action SendingInvites;

    private VKManager VKManager
    {
        get { return PersistentGenericSingleton<VKManager>.Instance; }
    }

    private void Start()
    {
        sendButton.Click += SendButton_Click;
    }

    public void UpdateContent()
    {
        VKManager.NotAppFriendsReceived += VKManager_NotAppFriendsReceived;
        VKManager.RequestNotAppFriends();
    }

    private void VKManager_NotAppFriendsReceived(VKFriendsResponse response)
    {
        // Unsubscribing here ties one handled response to one UpdateContent call.
        VKManager.NotAppFriendsReceived -= VKManager_NotAppFriendsReceived;
        friends = response.VKUsers;

        Transform gridTransform = friendsGrid.transform;
        // Removes the labels of an earlier listing before the new ones are added.
        for (int i = gridTransform.childCount - 1; i >= 0; i--)
        {
            Destroy(gridTransform.GetChild(i).gameObject);
        }

        foreach (var friend in friends)
        {
            var nameLabel = NGUITools.AddChild(friendsGrid.gameObject, friendNamePrefab.gameObject).GetComponent<UILabel>();
            nameLabel.text = string.Format("{0} {1}", friend.FirstName, friend.LastName);
        }

        friendsGrid.Reposition();
        OnReadyToShow();
    }

    private void SendButton_Click()
    {
        OnSendingInvites();

        // One localized text is read once and sent to every friend.
        string message = Loc.GetTranslation("Social", "InviteFriendsTextMessage");
        foreach (var friend in friends)
        {
            VKManager.SendInvitation(friend.Id, message);
        }
    }

    private void OnReadyToShow()
    {
        var handler = ReadyToShow;
        if (handler != null)
        {
            handler();
        }
    }

    private void OnSendingInvites()
    {
        var handler = SendingInvites;
        if (handler != null)
        {
            handler();
        }
    }
}
