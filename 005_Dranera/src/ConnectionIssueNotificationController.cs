/*
 * Shows one shared popup window in response to three events from a connection-issues processor:
 * lost connection, a new client version, or an internal server error. Each handler hides the
 * progress HUD, attaches Popup_Closed once, stores the action to run on close and shows translated
 * texts. When the popup closes, the stored action resends the pending request, opens the store
 * link, or hides the loading screen, expires the token and leaves any battle on the next profile
 * update. SetConnectionIssueProcessor must run before a connection-lost popup closes, because
 * resending goes through that processor.
 */
using System;
using Dranera.PocketTroopers;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Communication;
using UnityEngine;
using Dranera.PocketTroopers.Common.Utils;

/// <summary>
/// Controller for notifications about connection issues.
/// </summary>
public class ConnectionIssueNotificationController
{
	/// <summary>
	/// Created on the first read of Instance and reused after that.
	/// </summary>
	private static ConnectionIssueNotificationController instance;

	private IConnectionIssuesProcessor connectionIssuesProcessor;
	private PopupCustomNotification view;
    /// <summary>
    /// Close action for the popup currently shown; each show replaces it and Popup_Closed clears it
    /// after running it.
    /// </summary>
    private Action onPopupClose;
    private readonly GameConfigProvider config = new GameConfigProvider();

	public ConnectionIssueNotificationController()
	{
	}

	public static ConnectionIssueNotificationController Instance
	{
		get { return instance ?? (instance = new ConnectionIssueNotificationController()); }
	}

	private PopupCustomNotification View
	{
		get
		{
			if (view == null)
			{
				// The window comes from the CommonPopupManager singleton on first use and is
				// cached.
				view = PersistentGenericSingleton<CommonPopupManager>.Instance.CustomNotificationWindow;
			}

			return view;
		}
	}

	public void SetConnectionIssueProcessor(IConnectionIssuesProcessor processor)
	{
		AssertUtils.NotNull(processor, "processor");

		connectionIssuesProcessor = processor;
		connectionIssuesProcessor.ConnectionLost += ConnectionIssuesProcessor_ConnectionLost;
		connectionIssuesProcessor.NewClientVersionAvailable += ConnectionIssuesProcessor_NewClientVersionAvailable;
		connectionIssuesProcessor.InternalServerError += ConnectionIssuesProcessor_InternalServerError;
	}

	/// <summary>
	/// Shows the same popup as when the processor raises InternalServerError.
	/// </summary>
	public void ShowInternal()
	{
		ConnectionIssuesProcessor_InternalServerError();
	}

    private void OnInernalServerErrorPopupClose()
    {
        PersistentGenericSingleton<LoadingScreen>.Instance.Hide();
        // Subscribed before the token is expired, so the next ProfileUpdated after this point
        // leads to TryToLeaveBattle.
        GameContext.Game.ProfileUpdated += Game_ProfileUpdated;
        AuthorizationContext.TokenHasExpired();
    }

    private void OnUpdateClientRequiredPopupClose()
    {
        Application.OpenURL(this.config.StoreLink);
    }

    private void OnConnectionIssuePopupClose()
    {
        this.connectionIssuesProcessor.ResendRequest();
    }

    private void TryToLeaveBattle()
    {
        var game = GameContext.Game;
        // A battle location takes precedence, and the arena is left only when the current location
        // is not a battle.
        if (game.CurrentLocation is BattleLocation)
        {
            var battleLocation = (BattleLocation)game.CurrentLocation;
            battleLocation.LeaveBattle();
        }
        else if (game.Arena != null)
        {
            game.Arena.LeaveBattle();
        }
    }

    private string GetTranslation(string key)
    {
        return Loc.GetTranslation("ErrorMessages", key);
    }

    private void ConnectionIssuesProcessor_ConnectionLost()
    {
        ProgressHUDWrapper.Hide();

        // Removing before adding keeps a single Popup_Closed subscription even when a new popup is
        // shown before the previous one closed.
        View.Closed -= Popup_Closed;
        View.Closed += Popup_Closed;
        onPopupClose = OnConnectionIssuePopupClose;
        View.Show(
            GetTranslation("NoConnectionTitle"), 
            GetTranslation("NoConnectionText"), 
            GetTranslation("NoConnectionButton"), 
            null,
            true);
    }

    private void ConnectionIssuesProcessor_InternalServerError()
    {
        ProgressHUDWrapper.Hide();

        View.Closed -= Popup_Closed;
        View.Closed += Popup_Closed;
        onPopupClose = OnInernalServerErrorPopupClose;
        View.Show(
            GetTranslation("InernalTitle"),
            GetTranslation("InernalText"),
            GetTranslation("InernalButton"),
            null,
            false);
    }

    private void ConnectionIssuesProcessor_NewClientVersionAvailable()
    {
        ProgressHUDWrapper.Hide();

        View.Closed -= Popup_Closed;
        View.Closed += Popup_Closed;
        onPopupClose = OnUpdateClientRequiredPopupClose;
        View.Show(
            GetTranslation("UpdateGameTitle"),
            GetTranslation("UpdateGameText"),
            GetTranslation("UpdateGameButton"),
            null,
            false);
    }

    private void Popup_Closed(Popup popup)
    {
        // Detaches first and clears the action afterwards, so each stored action runs at most once
        // per show.
        View.Closed -= Popup_Closed;
        onPopupClose();
        onPopupClose = null;
    }

    private void Game_ProfileUpdated()
    {
        // Removes itself, so only the first profile update after the internal-error popup closes
        // triggers leaving the battle.
        GameContext.Game.ProfileUpdated -= Game_ProfileUpdated;
        TryToLeaveBattle();
    }
}
