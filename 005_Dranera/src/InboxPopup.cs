using UnityEngine;

/// <summary>
/// Инбокс.
/// </summary>
public class InboxPopup : PopupWithScrollPanels
{
    [SerializeField]
    protected InboxPresenter inboxPresenter;

    /// <summary>
    /// Отобразить окно.
    /// </summary>
    public override void Show()
    {
        if (IsActive)
        {
            return;
        }

        // Subscribed before requesting content, so a ReadyToShow raised during UpdateContent is
        // not missed.
        inboxPresenter.ReadyToShow += InboxPresenter_ReadyToShow;
        inboxPresenter.UpdateContent();
    }

    // Обработчик готовности к отображению данных.
    private void InboxPresenter_ReadyToShow()
    {
        // Unsubscribed first so later content updates don't reopen the window.
        inboxPresenter.ReadyToShow -= InboxPresenter_ReadyToShow;
        base.Show();
    }
}
