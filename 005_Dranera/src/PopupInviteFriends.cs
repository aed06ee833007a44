/*
 * Routes a friend invite by the connection's invite type: native invites open the platform's own
 * popup with localized text, and custom invites show this popup filled by the presenter.
 */
using UnityEngine;

public sealed class PopupInviteFriends : Popup
{
    [SerializeField]
    private InviteFriendsPresenter presenter;

    private SocialConnection socialConnection;

    public void Setup(SocialConnection socialConnection)
    {
        this.socialConnection = socialConnection;
    }

    public override void Show()
    {
        if (IsActive)
        {
            return;
        }

        // Setup must run first, since socialConnection is read here. For the native type base.Show
        // never runs and Hide is called directly; any other invite type shows nothing.
        if (socialConnection.FriendInviteType == FriendInviteType.Native)
        {
            string title = Loc.GetTranslation("Social", "InviteFriendsPopupCaption");
            string message = Loc.GetTranslation("Social", "InviteFriendsTextMessage");

            socialConnection.ShowNativeInvitePopup(title, message);
            Hide();
        }
        else if (socialConnection.FriendInviteType == FriendInviteType.Custom)
        {
            base.Show();
            presenter.UpdateContent(socialConnection);
        }
    }
}
