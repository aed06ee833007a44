/*
 * Opens and closes the inbox presenter together with the popup; a Show while already active does
 * nothing.
 */
using UnityEngine;

public sealed class PopupInbox : Popup
{
    [SerializeField]
    private InboxPresenter inboxPresenter;


    public override void Show()
    {
        if (IsActive)
        {
            return;
        }

        base.Show();

        inboxPresenter.Show();
    }

    public override void Hide()
    {
        base.Hide();
        inboxPresenter.Hide();
    }
}
