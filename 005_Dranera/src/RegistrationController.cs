/*
 * Drives new-player registration from the authorization screen. A registration tap shows the
 * loading dialog and disables the button; Register then validates the army name and picks VK or
 * device registration. The outcome arrives later through the authorization controller's StartGame
 * or RegistrationFailed events. A failure or an empty name restores the button, hides the dialog
 * and shows a warning. Success loads purchases, sets up push notifications and enters the military
 * base.
 */
using UnityEngine;

public class RegistrationController : MonoBehaviour
{
    private const string WARNING_WRONG_NAME_INPUT = "NAME YOUR ARMY";
    private const string CANT_REGISTER = "CAN'T REGISTER NEW PLAYER";
    
    [SerializeField]
    protected AuthorizationView authorizationView;

    private Player player;
    private Shop shop;
    
    private AuthorizationController AuthorizationController
    {
        get { return GameContext.Game.AuthorizationController; }
    }

    private VKManager VKManager
    {
        get { return PersistentGenericSingleton<VKManager>.Instance; }
    }

    protected void Start()
    {
        var game = GameContext.Game;
        player = game.Player;
        shop = game.Shop;
        // Subscribed here and removed in OnDestroy, so each handler is attached once per component
        // lifetime.
        authorizationView.RegistrationButtonTap += AuthorizationView_RegistrationButtonTap;
        AuthorizationController.StartGame += AuthorizationController_StartGame;
        AuthorizationController.RegistrationFailed += AuthorizationController_RegistrationFailed;
    }

    protected void OnDestroy()
    {
        authorizationView.RegistrationButtonTap -= AuthorizationView_RegistrationButtonTap;
        AuthorizationController.StartGame -= AuthorizationController_StartGame;
        AuthorizationController.RegistrationFailed -= AuthorizationController_RegistrationFailed;
    }
    
    private void AuthorizationView_RegistrationButtonTap(string armyName)
    {
        ProgressHUDWrapper.Show();
        authorizationView.SetEnabledRegistrationButton(false);
        Register(armyName);
    }

    private void AuthorizationController_StartGame(StartGameEventArgs args)
    {
        StartGame();
    }

    private void AuthorizationController_RegistrationFailed()
    {
        ProgressHUDWrapper.Hide();
        authorizationView.SetEnabledRegistrationButton(true);
        authorizationView.ShowWarning(CANT_REGISTER);
    }

    private void Register(string desiredArmyName)
    {
        // Null or empty names never reach the controller, but names made only of whitespace do.
        if (!string.IsNullOrEmpty(desiredArmyName))
        {
            authorizationView.HideWarning();

            if (VKManager.IsLoggedIn)
            {
                AuthorizationController.RegisterWithVk(desiredArmyName);
            }
            else 
            {
                AuthorizationController.RegisterWithDevice(desiredArmyName);
            }
        }
        else
        {
            ProgressHUDWrapper.Hide();
            authorizationView.SetEnabledRegistrationButton(true);
            authorizationView.ShowWarning(WARNING_WRONG_NAME_INPUT);
        }
    }

    private void StartGame()
    {
        // Purchases are loaded and push registration is initialized before leaving the
        // authorization location.
        shop.LoadPurchasesList();

        PersistentGenericSingleton<PushNotificationsRegistrator>.Instance.Initialize(player);

        ProgressHUDWrapper.Hide();

        // Any location that is not an UnauthorizedLocation is cast to BattleLocation, so any other
        // location type throws InvalidCastException here.
        var unauthorizedLocation = GameContext.Game.CurrentLocation as UnauthorizedLocation;

        if (unauthorizedLocation != null)
        {
            unauthorizedLocation.EnterMilitaryBase();
        }
        else
        {
            ((BattleLocation)GameContext.Game.CurrentLocation).EnterMilitaryBase();
        }
    }
}
