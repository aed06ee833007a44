/*
 * Drives the battle UI for the current battle location. Awake reads the battle, player and login
 * controller from the game context. Enable and Disable bracket subscriptions to visualizer, squad,
 * view and login events. Arranged soldiers either start the visual battle or lead to the
 * preparation or end screens. A finished last or single battle hides the view and brings in the
 * taunt or end-battle screen after a delay, and the speed-up button cycles the visualizer's
 * playback multiplier.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Simple battle presenter class.
/// </summary>
public class BattlePresenter : MonoBehaviour
{
    /// <summary>
    /// Seconds to wait after a battle finishes on its own before the next screen appears; a forced
    /// finish after login uses zero instead.
    /// </summary>
    private const float BRING_IN_NEXT_SCREEN_DELAY = 1.5f;

    [SerializeField]
    private BattleView view;

    private BattleSettings battleSettings;

    private Battle battle;

    private Player player;

    private AuthorizationController authorizationController;

    private BattleVisualizer BattleVisualizer
    {
        get
        {
            return Singleton<BattleVisualizer>.Instance;
        }
    }

    private MenuScreensController ScreensController
    {
        get
        {
            return Singleton<MenuScreensController>.Instance;
        }
    }

    private BattleCameraManager CameraManager
    {
        get
        {
            return Singleton<BattleCameraManager>.Instance;
        }
    }

    /// <summary>
    /// Static, so the chosen speed mode is shared by every presenter and carries into the next
    /// battle, where Start applies it again.
    /// </summary>
    private static int currentSpeedUpMultiplierIndex;

    /// <summary>
    /// Indexed by currentSpeedUpMultiplierIndex; the same index also picks the localized speed mode
    /// name.
    /// </summary>
    private readonly float[] speedUpMultipliers = new float[] { 1.5f, 2.4f };

    protected void Awake()
    {
        var game = GameContext.Game;
        // Throws InvalidCastException unless the current location is a BattleLocation, so this
        // component only works while a battle location is current.
        var location = (BattleLocation)game.CurrentLocation;
        player = game.Player;
        authorizationController = game.AuthorizationController;
        battle = location.Battle;
        battleSettings = battle.Settings;
    }

    private void Start()
    {
        BattleVisualizer.SoldiersArranged += BattleVisualizer_SoldiersArranged;

        ApplySpeedUpValue();
    }

    private void OnDestroy()
    {
        battle.PlayerSquad.HealthChanged -= Squad_HealthChanged;
        battle.OpponentSquad.HealthChanged -= Squad_HealthChanged;
        authorizationController.LoginSucceeded -= AuthorizationController_LoginSucceeded;
    }

    public void Enable()
    {
        // Each call adds another subscription, so calling Enable twice without Disable in between
        // makes every handler run twice per event.
        AddEventHandlers();
        UpdateView(battle);
    }

    public void Disable()
    {
        RemoveEventHandlers();
    }

    private void AddEventHandlers()
    {
        BattleVisualizer.BattleFinished += BattleVisualizer_BattleFinished;
        view.SpeedUp += BattleView_SpeedUp;
        battle.PlayerSquad.HealthChanged += Squad_HealthChanged;
        battle.OpponentSquad.HealthChanged += Squad_HealthChanged;
        authorizationController.LoginSucceeded += AuthorizationController_LoginSucceeded;
    }

    private void RemoveEventHandlers()
    {
        BattleVisualizer.BattleFinished -= BattleVisualizer_BattleFinished;
        view.SpeedUp -= BattleView_SpeedUp;
        battle.PlayerSquad.HealthChanged -= Squad_HealthChanged;
        battle.OpponentSquad.HealthChanged -= Squad_HealthChanged;
        authorizationController.LoginSucceeded -= AuthorizationController_LoginSucceeded;
    }

    private void UpdateView(Battle battle)
    {
        view.Initialize(battle);
    }

    private void HideView()
    {
        view.Hide();
    }

    private void ShowNextScreen(float delay)
    {
        CameraManager.SetCameraControllingState(BattleCameraManager.CameraControllingState.AutoFocus);

        // A taunt set in the battle settings takes precedence over the end-battle menu.
        var screenType = battleSettings.Taunt.HasValue ? typeof(TauntScreen) : typeof(EndBattleMenuScreen);
        // The coroutine runs on this component, so if its GameObject is deactivated or destroyed
        // before the delay ends, the screen is never shown.
        StartCoroutine(WaitAndBringInScreen(delay, screenType));
    }

    private void StartBattlePreparation()
    {
        if (ScreensController.CurrentScreen is FriendsHelpScreen)
        {
            return;
        }

        ScreensController.ShowScreen<SetupBattleMenuScreen>();
    }

    private IEnumerator WaitAndBringInScreen(float delay, Type screenType)
    {
        yield return new WaitForSeconds(delay);
        ScreensController.ShowScreen(screenType);
    }

    private void FinishViewing(bool isBattleFinished)
    {
        HideView();
        ShowNextScreen(isBattleFinished ? BRING_IN_NEXT_SCREEN_DELAY : 0.0f);
    }

    private void NextSpeedUpIndex()
    {
        // Cycles through the multipliers: with two entries, index 0 goes to 1 and index 1 wraps
        // back to 0, giving 1.5x, 2.4x, 1.5x and so on.
        currentSpeedUpMultiplierIndex = (currentSpeedUpMultiplierIndex + 1) % speedUpMultipliers.Length;
    }

    private void ApplySpeedUpValue()
    {
        BattleVisualizer.SpeedUpMultiplier = speedUpMultipliers[currentSpeedUpMultiplierIndex];
        string speedModeName = Loc.Battle.GetSpeedModeName(currentSpeedUpMultiplierIndex);
        view.SetSpeedUpValue(speedModeName);
    }

    #region Event handlers

    private void BattleVisualizer_SoldiersArranged()
    {
        // Once the setup screen is up, arranging soldiers belongs to battle preparation and must
        // not start or reroute the battle.
        if (ScreensController.CurrentScreen is SetupBattleMenuScreen)
        {
            return;
        }

        if (battleSettings.IsMultiwaveBattle)
        {
            // Multiwave battles do not play here: saved preparation data means another wave is set
            // up, and otherwise the battle is over.
            if (player.BattlePreparingStateData != null)
            {
                StartBattlePreparation();
            }
            else
            {
                ScreensController.ShowScreen<EndBattleMenuScreen>();
            }
        }
        else
        {
            // Single battles start playback at once; the camera can move with the mouse only while
            // the main battle menu is showing and is locked otherwise.
            BattleVisualizer.StartBattle(battle.CurrentSimulationInfo, true);
            var isMainScreenActive = ScreensController.CurrentScreen is MainBattleMenuScreen;
            BattleCameraManager.CameraControllingState state = isMainScreenActive ? 
                BattleCameraManager.CameraControllingState.MouseMove : 
                BattleCameraManager.CameraControllingState.Locked;
            CameraManager.SetCameraControllingState(state);
        }
    }

    private void BattleVisualizer_BattleFinished()
    {
        // Earlier waves of a multiwave battle finish without changing screens.
        if (battle.IsLastOrSingleBattle)
        {
            FinishViewing(true);
        }
    }

    private void Squad_HealthChanged(IBattleSquad squad)
    {
        view.SetHealthBarValue(squad);
    }

    private void BattleView_SpeedUp()
    {
        NextSpeedUpIndex();
        ApplySpeedUpValue();
    }

    private void AuthorizationController_LoginSucceeded(LoginSucceededEventArgs e)
    {
        var isBattleScreens = GameContext.Game.CurrentLocation is BattleLocation;
        // A login that succeeds while the last or single battle is on screen closes the battle UI
        // at once, skipping the usual delay.
        if (battle.IsLastOrSingleBattle && isBattleScreens)
        {
            // force battle screens hidding
            FinishViewing(false);
        }
    }

    #endregion
}
