/*
 * Shows and hides the leaderboards presenter with the popup; a Show while already active repeats
 * only base.Show and leaves the presenter as it is.
 */
using UnityEngine;

public sealed class PopupLeaderboards : Popup
{
    [SerializeField]
    private LeaderboardsPresenter leaderboardsPresenter;

    private int mainCameraCullingMask;

    public override void Show()
    {
        if (IsActive)
        {
            base.Show();
            return;
        }

        base.Show();
        leaderboardsPresenter.Show();
    }

    public override void Hide()
    {
        base.Hide();
        leaderboardsPresenter.Hide();
    }
}
