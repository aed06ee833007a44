/*
 * Shows the leaderboards popup at once and then has the presenter refresh its content; calling
 * Show while the popup is already active does nothing.
 */
using UnityEngine;

/// <summary>
/// Leaderboards. 
/// </summary>
public class LeaderboardsPopup  : PopupWithScrollPanels
{        
    [SerializeField]
    private LeaderboardsPresenter leaderboardsPresenter;    

    /// <summary>
    /// Show root panel.
    /// </summary>
    public override void Show()
    {
        if (IsActive)
        {
            return;
        }

        base.Show();
        leaderboardsPresenter.UpdateLeaderboardsContent();
    }
}
