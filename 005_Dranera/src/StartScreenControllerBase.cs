/*
 * Runs the start-screen sequence. On Start it caches the player, shop and current location from
 * the game context, subscribes to game and authorization events, shows the loading screen and asks
 * the game to open server communication. When communication is initialized, the subclass's
 * StartAuthorization runs. A successful login starts the game as a registered player, and a
 * PlayerNotFound failure starts it as a new one. Registered players get purchases, push
 * notifications and, if enabled, the tutorial, then either resume an unfinished battle or enter
 * the military base; new players go to the story or to registration.
 */
using System;
using Dranera.PocketTroopers.Common;
using UnityEngine;

public abstract class StartScreenControllerBase : MonoBehaviour
{
    private Shop shop;
    private Player player;
    private UnauthorizedLocation location;

    private Game Game
    {
        get { return GameContext.Game; }
    }

    protected AuthorizationController AuthorizationController
    {
        get { return Game.AuthorizationController; }
    }

    protected virtual void Start()
    {
        player = Game.Player;
        shop = Game.Shop;
        // The cast throws InvalidCastException unless the current location is an
        // UnauthorizedLocation, so this controller must run while the game is in that location.
        location = (UnauthorizedLocation)Game.CurrentLocation;

        // Handlers are attached before InitializeCommunicationWithServer, so a
        // CommunicationInitialized event raised during that call is still received.
        AddEventHandlers();

        PersistentGenericSingleton<LoadingScreen>.Instance.Show();

        Game.InitializeCommunicationWithServer();
    }

    private void OnDestroy()
    {
        // Detaches the same handlers AddEventHandlers attached, so the game and authorization
        // controller keep no references to this destroyed component.
        RemoveEventHandlers();
    }

    protected virtual void AddEventHandlers()
    {
        Game.CommunicationInitialized += Game_CommunicationInitialized;

        AuthorizationController.LoginSucceeded += AuthorizationController_LoginSucceeded;
        AuthorizationController.LoginFailed += AuthorizationController_LoginFailed;
    }

    /// <summary>
    /// Overrides must call this base version, or the handlers added by the base AddEventHandlers
    /// stay attached.
    /// </summary>
    protected virtual void RemoveEventHandlers()
    {
        Game.CommunicationInitialized -= Game_CommunicationInitialized;

        AuthorizationController.LoginSucceeded -= AuthorizationController_LoginSucceeded;
        AuthorizationController.LoginFailed -= AuthorizationController_LoginFailed;
    }

    protected abstract void StartAuthorization();

    /// <summary>
    /// Arena and revenge battles resume through game-wide objects without the saved state; every
    /// mission type hands the state to the player's matching progression. Any other battle type
    /// throws ArgumentException.
    /// </summary>
    private void ContinueCurrentMission(BattlePreparingStateData battlePreparationState)
    {
        switch (battlePreparationState.BattleType)
        {
            case BattleType.Simple:
                Game.Arena.ContinueBattle();
                break;
            case BattleType.Revenge:
                Game.BattleHistory.ContinueBattle();
                break;
            case BattleType.CampaignMission:
                player.Campaign.GoToBattleLocation(battlePreparationState);
                break;
            case BattleType.FarmMission:
                player.Farm.GoToBattleLocation(battlePreparationState);
                break;
            case BattleType.BossMission:
                player.Bosses.GoToBattleLocation(battlePreparationState);
                break;
            case BattleType.LadderMission:
                player.Ladders.GoToBattleLocation(battlePreparationState);
                break;
            case BattleType.VipCampaignMission:
                player.VipMissions.GoToBattleLocation(battlePreparationState);
                break;
            default:
                throw new ArgumentException(string.Format("There is no battle type {0}", battlePreparationState.BattleInfo));
        }
    }

    private void StartGame(bool registered)
    {
        if (registered)
        {
            shop.LoadPurchasesList();
            PersistentGenericSingleton<PushNotificationsRegistrator>.Instance.Initialize(player);

            // The tutorial is set up with the configured tutorial data and the player's saved
            // progress only when the debug configuration enables it.
            if (DebugConfiguration.Instance.IsTutorialEnabled)
            {
                PersistentGenericSingleton<Tutorial.TutorialManager>.Instance.Initialize(Game.GameConfigurationStorage.Entity.TutorialConfig, player.TutorialProgress);
                PersistentGenericSingleton<Tutorial.TutorialManager>.Instance.IsEnabled = true;
            }

            if (!TryContinueMission())
            {
                location.EnterMilitaryBase();
            }
        }
        else
        {
            // For a player the server does not know, the same tutorial flag chooses between the
            // story and registration.
            if (DebugConfiguration.Instance.IsTutorialEnabled)
            {
                location.EnterStory();
            }
            else
            {
                location.EnterRegistration();
            }
        }
    }

    private bool TryContinueMission()
    {
        // Non-null mission data means a battle preparation was left unfinished; returning true
        // makes StartGame skip entering the military base.
        BattlePreparingStateData battlePreparationState = player.CurrentMissionData;
        if (battlePreparationState != null)
        {
            ContinueCurrentMission(battlePreparationState);

            return true;
        }

        return false;
    }

    private void AuthorizationController_LoginSucceeded(LoginSucceededEventArgs e)
    {
        StartGame(true);
    }

    private void AuthorizationController_LoginFailed(AuthorizationResponseErrorEventArgs e)
    {
        // Only PlayerNotFound leads anywhere here; other failure reasons are not handled by this
        // class.
        if (e.FailureReason == AuthorizationFailureReason.PlayerNotFound)
        {
            StartGame(false);
        }
    }

    private void Game_CommunicationInitialized()
    {
        StartAuthorization();
    }
}
