/*
 * List item whose invite button opens the InviteFriendsPopup when PopupManager returns one.
 */
using UnityEngine;

public class VKInviteView : UIAlternantBackItemView
{
    [SerializeField]
    protected UIEventButton inviteButton;

    protected void Start()
    {
        inviteButton.Click += InviteButton_Click;
    }

    private void InviteButton_Click()
    {
        InviteFriendsPopup popup = PopupManager.GetInstance<InviteFriendsPopup>();
        if (popup != null)
        {
            popup.Show();
        }
    }
}
