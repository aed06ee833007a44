/*
 * Inbox row for inviting friends: Setup fills its description with localized text, and its button
 * opens the invite-friends dialog.
 */
using UnityEngine;

public sealed class InviteFriendsInboxItemView : InboxItemView
{
    [SerializeField]
    private UIEventButton inviteButton;

    [SerializeField]
    private UILabel inviteFrinedsDescriptionLabel;

    public void Setup()
    {
        this.inviteFrinedsDescriptionLabel.text = Loc.GetTranslation("Social", "InviteFriendsDescription");
    }

    private void Start()
    {
        this.inviteButton.Click += this.InviteButton_Click;
    }

    private void InviteButton_Click()
    {
        PopupManager.ShowInviteFriendsDialog();
    }
}
