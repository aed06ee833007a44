/*
 * Drives VK login, registration and account connect. Each public call builds a fresh flow object,
 * wires its events to handlers here and starts it. The handlers turn flow results into UI work:
 * localized PopupConfirm dialogs, hiding the loading screen or progress HUD, and switching to the
 * start scene. They then re-raise results as this controller's own events. The PlayerPrefs key
 * "SwitchedAccountLoggedIn" and the wasAccountChanged field together decide two things: whether a
 * changed account is asked about before the game starts, and whether a logout returns to the start
 * scene.
 */
using System;
using System.Linq;
using Dranera.Unity.Common.Networking;
using UnityEngine;

public class VKAuthorizationController
{
    private Game game;
    private Player player;
    private readonly VKManager vkManager;

    // This field was added to resolve the problem with changing the account after the first login, 
    // because login fail error results in logout, which leads to the loss of application state 
    private bool wasAccountChanged;

    /// <summary>
    /// The player is read from game once, here; a later change of game.Player is not seen by flows
    /// created afterwards.
    /// </summary>
    public VKAuthorizationController(Game game, VKManager vkManager)
    {
        this.game = game;
        this.player = game.Player;
        this.vkManager = vkManager;
    }

    public event Action<StartGameEventArgs> StartGame;
    public event Action<VKErrorEventArgs> ErrorOccurred;
    public event Action RegistrationFailed;
    public event Action<LogoutEventArgs> LoggedOut;
    public event Action ConnectSuccessful;

    /// <summary>
    /// Read when Login or Register builds its flow, so it must be set before those calls to take
    /// effect.
    /// </summary>
    public string PushwooshId { get; set; }

    public bool IsLoggedIn
    {
        get { return vkManager.IsLoggedIn; }
    }

    /// <summary>
    /// Each call creates and starts a new, separate flow; results come back through the LoginFlow_
    /// handlers.
    /// </summary>
    public void Login()
    {
        var loginFlow = new VKLoginFlow(vkManager, player, PushwooshId, game.VkPlayersStatsStorage);

        loginFlow.Successful += LoginFlow_Successful;
        loginFlow.ErrorOccurred += LoginFlow_ErrorOccurred;
        loginFlow.Failed += LoginFlow_Failed;

        loginFlow.StartFlow();
    }

    public void Register(string armyName)
    {
        var registrationFlow = new VKRegistrationFlow(vkManager, player, PushwooshId, armyName, game.VkPlayersStatsStorage);

        registrationFlow.Successful += RegistrationFlow_Successful;
        registrationFlow.Failed += RegistrationFlow_Failed;
        registrationFlow.ErrorOccurred += RegistrationFlow_ErrorOccurred;

        registrationFlow.StartFlow();
    }

    public void Connect()
    {
        var connectFlow = new VKConnectFlow(vkManager, player, game.VkPlayersStatsStorage);

        connectFlow.Successful += ConnectFlow_Successful;
        connectFlow.Failed += ConnectFlow_Failed;
        connectFlow.ErrorOccurred += ConnectFlow_ErrorOccurred;

        connectFlow.StartFlow();
    }

    /// <summary>
    /// Does nothing when VK is not logged in. Resets the stored switch choice to 0 so a later
    /// account change is asked about again. If the last login changed accounts, it also clears the
    /// flag and returns to the start scene before raising LoggedOut(false).
    /// </summary>
    public void Logout()
    {
        if (IsLoggedIn)
        {
            vkManager.Logout();
            PlayerPrefs.SetInt("SwitchedAccountLoggedIn", 0);

            if (wasAccountChanged)
            {
                wasAccountChanged = false;
                GoToStartScene();
            }

            OnLoggedOut(new LogoutEventArgs(false));
        }
    }

	/// <summary>
	/// Unlike Logout, this always goes to the start scene, using the error-marked location, and
	/// leaves PlayerPrefs and wasAccountChanged unchanged; it raises LoggedOut(true).
	/// </summary>
	public void LogoutWithError()
	{
		if (IsLoggedIn)
		{
			Logger.Log( "Logout from Vk with Error" , LogTag.Vk);
			vkManager.Logout();
			GoToStartSceneAfterError();
            OnLoggedOut(new LogoutEventArgs(true));
		}
	}

    /// <summary>
    /// The callback receives whichever DialogResult the confirm popup reports.
    /// </summary>
    private void ShowLogoutPopup(Action<DialogResult> callback)
    {
        var popup = PopupManager.GetInstance<PopupConfirm>();
        var title = Loc.GetTranslation("Social", "AuthTitle");
        var message = Loc.GetTranslation("Social", "VkLogoutMessage");
        var confirmButtonText = Loc.GetTranslation("PopupConfirm", "DefaultConfirmButton");

        popup.Setup(title, message, confirmButtonText, callback);
        popup.Show();
    }

    private void ShowInvalidVkClientAccessTokenPopup()
    {
        PersistentGenericSingleton<LoadingScreen>.Instance.Hide();
        var popup = PopupManager.GetInstance<PopupConfirm>();
        var title = Loc.GetTranslation("Social", "AuthTitle");
        var message = Loc.GetTranslation("Social", "InvalidVkClientAccessTokenText");
        var confirmButtonText = Loc.GetTranslation("PopupConfirm", "DefaultConfirmButton");

        popup.Setup(title, message, confirmButtonText);
        popup.Show();
    }

	private void ShowPlayerConnectedToAnotherVkPopup(string armyName)
    {
        PersistentGenericSingleton<LoadingScreen>.Instance.Hide();
        var popup = PopupManager.GetInstance<PopupConfirm>();
        var title = Loc.GetTranslation("Social", "AuthTitle");
        var message = string.Format(Loc.GetTranslation("Social", "PlayerConnectedToAnotherVkText"), armyName);
        var confirmButtonText = Loc.GetTranslation("PopupConfirm", "DefaultConfirmButton");

        popup.Setup(title, message, confirmButtonText);
        popup.Show();
    }


	/// <summary>
	/// With goToStartScene true, closing the popup leads to the start scene through
	/// NotSpecifiedPopupHandler; with false, the popup has no callback.
	/// </summary>
	private void ShowNotSpecifiedAuthErrorPopup(bool goToStartScene = false)
	{
		PersistentGenericSingleton<LoadingScreen>.Instance.Hide();

		var popup = PopupManager.GetInstance<PopupConfirm>();
		var title = Loc.GetTranslation("Social", "AuthTitle");
		var message = Loc.GetTranslation("Social", "NotSpecifiedAuthError");
		var confirmButtonText = Loc.GetTranslation("PopupConfirm", "DefaultConfirmButton");

		if (goToStartScene)
		{
			popup.Setup(title, message, confirmButtonText, NotSpecifiedPopupHandler);	
		} 
		else 
		{
			popup.Setup(title, message, confirmButtonText);
		}

		popup.Show();
	}

	/// <summary>
	/// Ignores the result, so any button returns to the start scene.
	/// </summary>
	private void NotSpecifiedPopupHandler(DialogResult result)
	{
		GoToStartScene();
	}

    /// <summary>
    /// Offers Yes and No, each routed to SwitchAccountResult with the matching DialogResult.
    /// </summary>
    private void ShowSwitchUsersPopup(string armyName)
    {
        PersistentGenericSingleton<LoadingScreen>.Instance.Hide();
        var popup = PopupManager.GetInstance<PopupConfirm>();
        var title = Loc.GetTranslation("Social", "AuthTitle");
        var message = string.Format(Loc.GetTranslation("Social", "SwitchAccountsPopup"), armyName);

        popup.Setup(title, message,
            new PopupOption(Loc.GetTranslation("PopupConfirm", "YesButton"), () => SwitchAccountResult(DialogResult.Yes)),
            new PopupOption(Loc.GetTranslation("PopupConfirm", "NoButton"), () => SwitchAccountResult(DialogResult.No)));
        popup.Show();
    }

    /// <summary>
    /// Yes stores 1, so the next changed-account login skips the popup (see LoginFlow_Successful),
    /// and starts the game. No stores 0 and logs out; because wasAccountChanged is still true, that
    /// logout also returns to the start scene.
    /// </summary>
    private void SwitchAccountResult(DialogResult result)
    {
        if (result == DialogResult.Yes)
        {
            PlayerPrefs.SetInt("SwitchedAccountLoggedIn", 1);
            OnStartGame(new StartGameEventArgs(true));
        }
        else if (result == DialogResult.No)
        {
            PlayerPrefs.SetInt("SwitchedAccountLoggedIn", 0);
            Logout();
        }
    }

    private void GoToStartScene()
    {
        var location = new UnauthorizedLocation(game);

        game.ChangeLocation(location, Scene.Start);
    }

	/// <summary>
	/// Same as GoToStartScene, but builds UnauthorizedLocation with true.
	/// </summary>
	private void GoToStartSceneAfterError()
	{
		var location = new UnauthorizedLocation(game, true);
		game.ChangeLocation (location, Scene.Start);
	}
           
    /// <summary>
    /// Example: IsAccountChanged true with the stored key 0 or missing shows the switch popup and
    /// waits for the answer. With the key 1, or with no account change, StartGame(true) is raised
    /// at once.
    /// </summary>
    private void LoginFlow_Successful(LoginEventArgs args)
    {
        wasAccountChanged = args.IsAccountChanged;

        if (wasAccountChanged && PlayerPrefs.GetInt("SwitchedAccountLoggedIn", 0) != 1)
        {
            ShowSwitchUsersPopup(args.ArmyName);
        }
        else
        {
            OnStartGame(new StartGameEventArgs(true));
        }

        Logger.Log(string.Format("VK Login operation has succeeded. IsAcountChanged: {0}", args.IsAccountChanged), LogTag.Controllers);
    }

	/// <summary>
	/// Clears wasAccountChanged first, so the Logout calls below never jump to the start scene.
	/// PlayerNotFound starts the game with false and keeps the VK session. The other reasons show a
	/// popup and then log out.
	/// </summary>
	private void LoginFlow_Failed(ResponseErrorEventArgs<LoginResponseErrorData> e)
	{
		Logger.LogError(e.ApiFailureReason.FailureReason.ToString(), LogTag.Controllers);
		ProgressHUDWrapper.Hide();
		wasAccountChanged = false;

		switch (e.ApiFailureReason.FailureReason)
		{
			case AuthorizationFailureReason.PlayerNotFound:
			{
				Logger.Log(string.Format("Login failed. Player not found."), LogTag.Controllers);
				OnStartGame(new StartGameEventArgs(false));
				break;
			}

			case AuthorizationFailureReason.PlayerConnectedToAnotherVk:
			{
				Logger.Log(string.Format("Login failed. Player Connected To Another Vk."), LogTag.Controllers);
				PersistentGenericSingleton<LoadingScreen>.Instance.Hide();
				ShowPlayerConnectedToAnotherVkPopup(e.ApiFailureReason.DeviceArmyName);
				Logout();

				break;
			}

			case AuthorizationFailureReason.InvalidVkClientAccessToken:
			{
				Logger.Log(
					string.Format(
						"Login failed. Invalid Vk Client Access Token."), LogTag.Controllers);
				PersistentGenericSingleton<LoadingScreen>.Instance.Hide();
				ShowInvalidVkClientAccessTokenPopup();
				Logout();

				break;
			}

			default:
			{
				Logger.LogError(
					string.Format(
						"Login failed. Message: {0}, ErrorType {1}, ApiFailureReason {2}.",
						e.Message,
						e.ErrorType,
						e.ApiFailureReason), LogTag.Controllers);

				PersistentGenericSingleton<LoadingScreen>.Instance.Hide();
				ShowNotSpecifiedAuthErrorPopup(false);

				Logout();
				break;
			}
		}
	}

    /// <summary>
    /// VK-side errors only hide the loading screen and are forwarded unchanged as ErrorOccurred.
    /// </summary>
    private void LoginFlow_ErrorOccurred(VKErrorEventArgs args)
    {
        PersistentGenericSingleton<LoadingScreen>.Instance.Hide();
        OnErrorOccurred(args);
    }

    /// <summary>
    /// A new registration is never treated as an account change.
    /// </summary>
    private void RegistrationFlow_Successful()
    {
        wasAccountChanged = false;
        OnStartGame(new StartGameEventArgs(true));
    }

    /// <summary>
    /// Only logs and raises RegistrationFailed; it neither logs out nor shows a popup.
    /// </summary>
    private void RegistrationFlow_Failed(ResponseErrorEventArgs<AuthorizationFailureReason> e)
    {
        wasAccountChanged = false;

        Logger.LogError(
            string.Format(
                "Registration failed. Message: {0}, ErrorType {1}, ApiFailureReason {2}.",
                e.Message,
                e.ErrorType,
                e.ApiFailureReason), LogTag.Controllers);

        OnRegistrationFailed();
    }

    private void RegistrationFlow_ErrorOccurred(VKErrorEventArgs vkErrorEventArgs)
    {
        PersistentGenericSingleton<LoadingScreen>.Instance.Hide();
        OnErrorOccurred(vkErrorEventArgs);
    }

    private void ConnectFlow_Successful()
    {
        ProgressHUDWrapper.Hide();
        Logger.Log("Connect to vk Successful.", LogTag.Controllers);
        OnConnectSuccessful();
    }

    /// <summary>
    /// Unlike login failure, this does not clear wasAccountChanged, so the Logout calls here go to
    /// the start scene if the last login changed accounts. PlayerConnectedToAnotherVk logs out
    /// before its popup; VkPlayerNeedsRelogin goes to the start scene without logging out; other
    /// reasons show the generic popup and log out.
    /// </summary>
    private void ConnectFlow_Failed(ResponseErrorEventArgs<LoginResponseErrorData> e)
    {
		ProgressHUDWrapper.Hide();

		switch (e.ApiFailureReason.FailureReason)
        {
            case AuthorizationFailureReason.PlayerConnectedToAnotherVk:
                {
					Logger.Log(string.Format("Connect to VK failed. Player Connected To Another Vk. Message: {0}, ErrorType {1}, ApiFailureReason {2}.", 
							e.Message, e.ErrorType, e.ApiFailureReason),
						LogTag.Controllers);
				Logout();
					ShowPlayerConnectedToAnotherVkPopup(e.ApiFailureReason.DeviceArmyName);
                    break;
                }

            case AuthorizationFailureReason.VkPlayerNeedsRelogin:
                {
					Logger.Log(string.Format("Connect to VK failed. Vk Player Needs Re-login. Message: {0}, ErrorType {1}, ApiFailureReason {2}.", 
							e.Message, e.ErrorType, e.ApiFailureReason),
						LogTag.Controllers);
					GoToStartScene();
                    break;
                }

            default:
                {
					Logger.LogError(
						string.Format(
							"Connect to VK failed. Message: {0}, ErrorType {1}, ApiFailureReason {2}.",
							e.Message,
							e.ErrorType,
							e.ApiFailureReason), LogTag.Controllers
					);

					PersistentGenericSingleton<LoadingScreen>.Instance.Hide();
					ShowNotSpecifiedAuthErrorPopup(false);

					Logout();
                    break;
                }
        }
    }

    private void ConnectFlow_ErrorOccurred(VKErrorEventArgs args)
    {
        PersistentGenericSingleton<LoadingScreen>.Instance.Hide();
        OnErrorOccurred(args);
    }

    /// <summary>
    /// Raises nothing when no listener is attached; the other On* raisers below follow the same
    /// null check.
    /// </summary>
    protected void OnLoggedOut(LogoutEventArgs args)
    {
        if (LoggedOut != null)
        {
            LoggedOut(args);
        }
    }

    protected virtual void OnStartGame(StartGameEventArgs args)
    {
        if (StartGame != null)
        {
            StartGame(args);
        }
    }

    protected virtual void OnErrorOccurred(VKErrorEventArgs args)
    {
        if (ErrorOccurred != null)
        {
            ErrorOccurred(args);
        }
    }

    protected virtual void OnRegistrationFailed()
    {
        if (RegistrationFailed != null)
        {
            RegistrationFailed();
        }
    }

    protected virtual void OnConnectSuccessful()
    {
        if (ConnectSuccessful != null)
        {
            ConnectSuccessful();
        }
    }
}
