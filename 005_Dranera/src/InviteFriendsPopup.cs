using UnityEngine;

/// <summary>
/// The popup to send invitations to the invite friends.
/// </summary>
public class InviteFriendsPopup : PopupWithScrollPanels
{
    [SerializeField]
    protected InviteFriendsPresenter presenter; // Invite friends presenter.

    /// <summary>
    /// Subscribes to on sending invites by presenter
    /// </summary>
    protected override void Start()
    {
        base.Start();

        presenter.SendingInvites += PresenterOnSendingInvites;
        // This subscription lasts for the popup's lifetime, so every ReadyToShow from the
        // presenter shows the popup, not only those that follow Show.
        presenter.ReadyToShow += Presenter_ReadyToShow;
    }

    /// <summary>
    /// Shows the popup without top panel.
    /// </summary>
    public override void Show()
    {
        if (IsActive)
        {
            return;
        }

        presenter.UpdateContent();
    }

    // Handles sending invites.
    private void PresenterOnSendingInvites()
    {
        // The popup closes as soon as invites start sending.
        Close();
    }

    // Handles showing the popup
    private void Presenter_ReadyToShow()
    {
        base.Show();
    }
}
