using System;
using Dranera.Unity.Common.Core;
using Dranera.Unity.Common.Networking;

/// <summary>
/// Signs the player in and registers new armies, by device or (through VKAuthorizationController)
/// by VK. A device login that succeeds updates the player and raises LoginSucceeded; one the server
/// refuses raises LoginFailed with the reason (PlayerNotFound for a device with no army). When the
/// session token expires the player is signed in again the same way.
/// </summary>
public class AuthorizationController : IAuthorizationListener
{
    private readonly Game game;
    private readonly IAuthorizationComponent deviceAuthorizationComponent;
    private string deviceId;

    public AuthorizationController(Game game, IAuthorizationComponent deviceAuthorizationComponent, VKManager vkManager)
    {
        this.game = game;
        this.deviceAuthorizationComponent = deviceAuthorizationComponent;

        VKAuthorizationController = new VKAuthorizationController(game, vkManager);
        VKAuthorizationController.StartGame += VKAuthorizationController_StartGame;
        VKAuthorizationController.RegistrationFailed += OnRegistrationFailed;
        VKAuthorizationController.ConnectSuccessful += VKAuthorizationController_ConnectSuccessful;
        VKAuthorizationController.LoggedOut += VKAuthorizationController_LoggedOut;

        AuthorizationContext.Listener = this;
    }

    public event Action<LoginSucceededEventArgs> LoginSucceeded;

    public event Action<AuthorizationResponseErrorEventArgs> LoginFailed;

    public event Action<StartGameEventArgs> StartGame;

    public event Action RegistrationFailed;

    public event Action VkConnectSuccessful;

    public event Action<LogoutEventArgs> VkLoggedOut;

    public VKAuthorizationController VKAuthorizationController { get; private set; }

    /// <summary>
    /// This device's id: the one kept in the device's identity file, or a new one, which is then
    /// written there. It is read once.
    /// </summary>
    public string DeviceId
    {
        get
        {
            if (string.IsNullOrEmpty(deviceId))
            {
                deviceId = DeviceIdentityStorage.ReadDeviceID();
                if (string.IsNullOrEmpty(deviceId))
                {
                    deviceId = DeviceIdentity.GetDeviceId();
                    DeviceIdentityStorage.WriteDeviceID(deviceId);
                }
            }

            return deviceId;
        }
    }

    public void LoginWithDevice()
    {
        var data = new LoginData
        {
            DeviceId = DeviceId,
            PushWooshHardwareId = game.PushwooshId,
            GameConfigurationStorage = game.GameConfigurationStorage,
            MissionStorageContainer = game.MissionStorageContainer
        };

        var operation = deviceAuthorizationComponent.Login(data);
        operation.Succeeded += DeviceLogin_Succeeded;
        operation.Failed += DeviceLogin_Failed;
        operation.Send();
    }

    public void RegisterWithDevice(string armyName)
    {
        var operation = deviceAuthorizationComponent.Registration(CreateRegistrationData(armyName));
        operation.Succeeded += DeviceRegistration_Succeeded;
        operation.Failed += DeviceRegistration_Failed;
        operation.Send();
    }

    public void RegisterWithVk(string armyName)
    {
        VKAuthorizationController.Register(armyName);
    }

    public void ConnectToVk()
    {
        VKAuthorizationController.Connect();
    }

    /// <summary>
    /// Signs in again: by VK while a VK session is open, by device otherwise.
    /// </summary>
    public void Relogin()
    {
        if (VKAuthorizationController.IsLoggedIn)
        {
            VKAuthorizationController.Login();
        }
        else
        {
            LoginWithDevice();
        }
    }

    public void OnTokenExpired()
    {
        Relogin();
    }

    /// <summary>
    /// A new army for this device, with the device's country and this client's version.
    /// </summary>
    public RegistrationData CreateRegistrationData(string armyName)
    {
        var appConfiguration = ConfigurationManager<AppConfiguration>.Configuration;
        return new RegistrationData
        {
            DeviceId = DeviceId,
            ArmyName = armyName,
            Country = DeviceLocationWrapper.GetDeviceLocaleCountryCode(),
            PushWooshHardwareId = game.PushwooshId,
            BundleId = appConfiguration.Credentials.BundleIdentifier,
            ClientVersion = appConfiguration.Version,
            GameConfigurationStorage = game.GameConfigurationStorage,
            MissionStorageContainer = game.MissionStorageContainer
        };
    }

    private void DeviceLogin_Succeeded(LoginSucceededEventArgs e)
    {
        Logger.Log("Device login succeeded.", LogTag.Controllers);
        game.Player.TakeLogin(e);

        var handler = LoginSucceeded;
        if (handler != null)
        {
            handler(e);
        }
    }

    private void DeviceLogin_Failed(ResponseErrorEventArgs e)
    {
        var loginError = e as ResponseErrorEventArgs<LoginResponseErrorData>;
        var reason = loginError != null ? loginError.ApiFailureReason.FailureReason : AuthorizationFailureReason.NotSpecified;
        Logger.Log(string.Format("Device login failed: {0}. {1}", reason, e.Message), LogTag.Controllers);

        var handler = LoginFailed;
        if (handler != null)
        {
            handler(new AuthorizationResponseErrorEventArgs(e.ErrorType, reason, e.Message));
        }
    }

    private void DeviceRegistration_Succeeded(RegistrationSucceededEventArgs e)
    {
        Logger.Log("Device registration succeeded.", LogTag.Controllers);
        game.Player.Update(e.ProfileData);
        OnStartGame(new StartGameEventArgs(true));
    }

    private void DeviceRegistration_Failed(ResponseErrorEventArgs e)
    {
        Logger.LogError(string.Format("Device registration failed: {0}", e.Message), LogTag.Controllers);
        OnRegistrationFailed();
    }

    private void OnStartGame(StartGameEventArgs args)
    {
        var handler = StartGame;
        if (handler != null)
        {
            handler(args);
        }
    }

    private void OnRegistrationFailed()
    {
        var handler = RegistrationFailed;
        if (handler != null)
        {
            handler();
        }
    }

    /// <summary>
    /// A VK sign-in ends in StartGame. For a known player it is also a login that succeeded (the VK
    /// flow has already taken the profile into the player, so none is passed on); for an unknown
    /// one, a login that failed with PlayerNotFound. The start screen waits for these.
    /// </summary>
    private void VKAuthorizationController_StartGame(StartGameEventArgs args)
    {
        if (args.IsRegistered)
        {
            var handler = LoginSucceeded;
            if (handler != null)
            {
                handler(new LoginSucceededEventArgs(null, false));
            }
        }
        else
        {
            var handler = LoginFailed;
            if (handler != null)
            {
                handler(new AuthorizationResponseErrorEventArgs(ResponseErrorType.ApiError, AuthorizationFailureReason.PlayerNotFound, "No player is linked to the VK account."));
            }
        }

        OnStartGame(args);
    }

    private void VKAuthorizationController_ConnectSuccessful()
    {
        var handler = VkConnectSuccessful;
        if (handler != null)
        {
            handler();
        }
    }

    private void VKAuthorizationController_LoggedOut(LogoutEventArgs args)
    {
        var handler = VkLoggedOut;
        if (handler != null)
        {
            handler(args);
        }
    }
}
