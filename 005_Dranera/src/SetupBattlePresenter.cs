/*
 * Runs the preparation phase before a wave. It shows the preparation view, switches preparation
 * modes and sells refills of used-up consumables. Handlers come in two groups: static ones on the
 * game, social connections, battle and preparation, and scene ones on the visualizer and modes
 * manager. Enable adds both groups, Disable removes both, and OnDisable removes only the static
 * ones. The fight button or the timer running out leads to a continuation, which waits for soldier
 * arrangement, tweens the camera and asks the battle to continue. When simulation info arrives,
 * the main battle screen is shown and the visualizer plays it.
 */
using System;
using System.Linq;
using Dranera.PocketTroopers;
using Dranera.PocketTroopers.Common;
using UnityEngine;

public sealed class SetupBattlePresenter : MonoBehaviour
{
    /// <summary>
    /// Base camera tween time, divided by the visualizer's speed-up multiplier in
    /// GetCameraMovingTime.
    /// </summary>
    private const float RESET_CAMERA_TIME = 2f;
    [SerializeField]
    private SetupBattleView view;

    private Battle battle;
    private BattleSquadPreparation battlePreparation;
    private IBattleSquadConsumableActions consumables;
    /// <summary>
    /// Set by TryContinueBattle and cleared by ContinueBattle. SoldiersArranged continues the
    /// battle only while it is set.
    /// </summary>
    private bool isWaitingForBattleStart;
    private BattleLocation location;
    /// <summary>
    /// Marks a social connect started here, so connect results from elsewhere are ignored. Cleared
    /// on success or failure.
    /// </summary>
    private bool connectRequestSended;

    private Game Game
    {
        get { return GameContext.Game; }
    }

    private Player Player
    {
        get { return this.Game.Player; }
    }

    private SocialConnections SocialConnections
    {
        get { return this.Game.Player.SocialConnections; }
    }

    private BattleCameraTweenTransform BattleCameraTweenTransform
    {
        get { return Singleton<BattleCameraTweenTransform>.Instance; }
    }

    private BattleVisualizer BattleVisualizer
    {
        get { return Singleton<BattleVisualizer>.Instance; }
    }

    private BattleCameraManager CameraManager
    {
        get { return Singleton<BattleCameraManager>.Instance; }
    }

    private Grid Grid
    {
        get { return Singleton<Grid>.Instance; }
    }

    private bool IsBattlePreparationActive
    {
        // True only while the controller's current screen is the setup screen.
        get { return this.ScreensController.CurrentScreen is SetupBattleMenuScreen; }
    }

    private BattlePreparationModesManager ModesManager
    {
        get { return Singleton<BattlePreparationModesManager>.Instance; }
    }

    private MenuScreensController ScreensController
    {
        get { return Singleton<MenuScreensController>.Instance; }
    }

    private SoldierSelector SoldierSelector
    {
        get { return Singleton<SoldierSelector>.Instance; }
    }

    /// <summary>
    /// Runs when the screen is first shown, before its Enable, which needs the modes and the view
    /// initialized. View events are attached once and never detached. Enable and Disable manage
    /// only the other handlers.
    /// </summary>
    private void Awake()
    {
        this.location = (BattleLocation)this.Game.CurrentLocation;
        this.battle = this.location.Battle;
        this.battlePreparation = this.battle.BattleSquadPreparation;
        // The player squad supplies the three consumable actions.
        this.consumables = this.battle.PlayerSquad;
        this.ModesManager.Initialize(this.battlePreparation);
        this.view.ItemSelected += this.View_ItemSelected;
        this.view.BackButtonTapped += this.View_HomeButtonTapped;
        this.view.FightButtonTapped += this.View_FightButtonTapped;
        this.view.FriendsHelpRequested += this.View_FriendsHelpRequested;
        this.InitializePreparation();
    }

    private void OnDisable()
    {
        // Removing a delegate that is not attached has no effect, so this changes nothing when it
        // runs after Disable.
        this.RemoveStaticEventHandlers();
    }

    public void Disable()
    {
        this.ModesManager.DeactivateBattleWavePreparation();
        this.RemoveStaticEventHandlers();
        this.RemoveSceneEventHandlers();
    }

    public void Enable()
    {
        // Handlers are attached before the view and modes are set up, so a ModeSwitched raised by
        // SetupModesManager reaches the view.
        this.AddStaticEventHandlers();
        this.AddSceneEventHandlers();
        this.ShowView();
        this.SetupModesManager();
    }

    private void AddSceneEventHandlers()
    {
        this.BattleVisualizer.SoldiersArranged += this.BattleVisualizer_SoldiersArranged;
        this.ModesManager.ModeSwitched += this.BattlePreparationModesManager_ModeSwitched;
    }

    private void RemoveSceneEventHandlers()
    {
        this.BattleVisualizer.SoldiersArranged -= this.BattleVisualizer_SoldiersArranged;
        this.ModesManager.ModeSwitched -= this.BattlePreparationModesManager_ModeSwitched;
    }

    private void AddStaticEventHandlers()
    {
        this.Game.AuthorizationController.LoginSucceeded += this.AuthorizationController_LoginSucceeded;
        this.SocialConnections.ConnectSucceeded += this.SocialConnections_ConnectSucceeded;
        this.SocialConnections.ConnectFailed += this.SocialConnections_ConnectFailed;
        this.battle.SimulationInfoReceived += this.Battle_SimulationInfoReceived;
        this.battle.BattleFlowDesynchronized += this.Battle_BattleFlowDesynchronized;
        this.battlePreparation.PreparationTimeElapsed += this.BattlePreparation_PreparationTimeElapsed;
    }

    private void RemoveStaticEventHandlers()
    {
        this.Game.AuthorizationController.LoginSucceeded -= this.AuthorizationController_LoginSucceeded;
        this.SocialConnections.ConnectSucceeded -= this.SocialConnections_ConnectSucceeded;
        this.SocialConnections.ConnectFailed -= this.SocialConnections_ConnectFailed;
        this.battle.SimulationInfoReceived -= this.Battle_SimulationInfoReceived;
        this.battle.BattleFlowDesynchronized -= this.Battle_BattleFlowDesynchronized;
        this.battlePreparation.PreparationTimeElapsed -= this.BattlePreparation_PreparationTimeElapsed;
    }

    private void SetupModesManager()
    {
        // Wave preparation is activated before the switch to the default mode.
        this.ModesManager.ActivateBattleWavePreparation();
        var defaultMode = this.ModesManager.DefaultMode;
        this.ModesManager.SwitchToMode(defaultMode);
    }

    private void ShowView()
    {
        this.view.SetTimer(this.battlePreparation.Timer);
        this.view.SetCurrentWave(this.battle.CurrentWave);
        this.view.SetAvailablePreparationModes(this.ModesManager.AvailableModes);
        this.view.SetEnabledInput(true);
        this.view.Show();
    }

    private void StartBattle()
    {
        // Passes the battle's received simulation, and whether this is the last or only battle, to
        // the visualizer.
        this.BattleVisualizer.StartBattle(this.battle.CurrentSimulationInfo, this.battle.IsLastOrSingleBattle);
    }

    private void TryContinueBattle()
    {
        // Called by the fight button and by the timer running out. The view is hidden only when
        // the setup screen is current.
        this.ModesManager.DeactivateBattleWavePreparation();
        if (this.IsBattlePreparationActive)
        {
            this.view.Hide();
        }

        // Set before the arrangement check, so a later SoldiersArranged event can finish the
        // continuation.
        this.isWaitingForBattleStart = true;

        if (!this.BattleVisualizer.IsSoldiersArrangementInProgress)
        {
            // With no arrangement running, the HUD is shown for the camera tween time and the
            // battle continues at once.
            PersistentGenericSingleton<ProgressHUD>.Instance.Show(this.GetCameraMovingTime());
            this.ContinueBattle();
        }
        else
        {
            // BattleVisualizer still arranges soldiers, so we
            // wait for BattleVisualizer.SoldiersArranged event.
            PersistentGenericSingleton<ProgressHUD>.Instance.Show();
        }
    }

    private void ContinueBattle()
    {
        // The finish handler is attached before the tween starts and detaches itself when it runs.
        this.BattleCameraTweenTransform.TweenFinished += this.CameraTweener_TweenFinished;
        this.BattleCameraTweenTransform.TweenCameraToBattleInitialState(this.GetCameraMovingTime());

        this.isWaitingForBattleStart = false;
        this.view.SetEnabledInput(false);
        // Input is disabled and the flag cleared before this call. The battle's reply arrives
        // through Battle_SimulationInfoReceived.
        this.battle.ContinueBattle();
    }

    private BattlePreparationConsumableAction GetConsumable(BattlePreparationMode mode)
    {
        // Maps the three consumable modes to the squad's actions. Any other mode returns null,
        // which View_ItemSelected treats as switchable without a check.
        switch (mode)
        {
            case BattlePreparationMode.Healing:
                return this.consumables.HealingConsumableAction;
            case BattlePreparationMode.Resurrection:
                return this.consumables.ResurrectionConsumableAction;
            case BattlePreparationMode.AirStrike:
                return this.consumables.AirStrikeConsumableAction;
        }

        return null;
    }

    private float GetCameraMovingTime()
    {
        if (this.BattleVisualizer == null)
        {
            Logger.LogError(
                        string.Format("The BattleVisualizer is null. Location - {0}", this.Game.CurrentLocation.GetType().Name),
                        "CONTROLLERS");
            return 0;
        }

        // Example: a multiplier of 2 gives 2 / 2 = 1, and a multiplier of 1 gives the full 2. A
        // missing visualizer is logged and yields 0.
        return RESET_CAMERA_TIME / this.BattleVisualizer.SpeedUpMultiplier;
    }
    
    private static void ShowModeUnavailableHint(BattlePreparationMode mode)
    {
        // Red hint for the three consumable modes. Other modes show nothing.
        switch (mode)
        {
            case BattlePreparationMode.AirStrike:
                Singleton<UIHintController>.Instance.ShowHint(Loc.GetTranslation("Hints", "Hint25"), Color.red);
                break;
            case BattlePreparationMode.Resurrection:
                Singleton<UIHintController>.Instance.ShowHint(Loc.GetTranslation("Hints", "Hint24"), Color.red);
                break;
            case BattlePreparationMode.Healing:
                Singleton<UIHintController>.Instance.ShowHint(Loc.GetTranslation("Hints", "Hint23"), Color.red);
                break;
        }
    }

    private string GetConsumableTranslation(BattlePreparationMode mode)
    {
        // Other modes throw. The only caller is reached with a non-null consumable, so only the
        // three consumable modes arrive here.
        switch (mode)
        {
            case BattlePreparationMode.Healing:
                return Loc.GetTranslation("Battle", "AidKits");

            case BattlePreparationMode.Resurrection:
                return Loc.GetTranslation("Battle", "ReanimationUnits");

            case BattlePreparationMode.AirStrike:
                return Loc.GetTranslation("Battle", "AirStrikes");

            default:
                throw new ArgumentException(string.Format("There is no consumable for a battle preparation mode {0}", mode));
        }
    }

    private void InitializePreparation()
    {
        // Called once from Awake. It binds the soldier selector to the grid and fills the view
        // with the timer, wave progress and squad.
        this.SoldierSelector.Initialize(this.Grid);
        this.view.SetTimer(this.battlePreparation.Timer);
        this.view.InitializeProgressView(this.battle.CurrentWave, this.battle.WavesCount);
        this.view.Initialize(this.battle.PlayerSquad);
    }

    private void OnRefillConsumablePopupClose(DialogResult result, BattlePreparationMode mode, BattlePreparationConsumableAction consumable)
    {
        // Acts only on Yes. If the price can be covered, the refill runs now. Otherwise a
        // cannot-cover dialog offers to buy resources, and an accepted purchase is bound to a
        // refill of the same mode.
        if (result == DialogResult.Yes)
        {
            IHasResources hasResources = this.Player;
            if (hasResources.CanCoverPrice(consumable.RefillPrice))
            {
                this.RefillConsumable(mode);
            }
            else
            {
                PopupManager.ShowCannotCoverPriceDialog(Price.FromMoney(consumable.RefillPrice), e => this.ResourceBuyAcceptedHandler(e, mode));
            }
        }
    }

    private void RefillConsumable(BattlePreparationMode mode)
    {
        var consumable = this.GetConsumable(mode);
        AnalyticLogger.LogInBattleSkillRefresh(mode);

        IHasResources hasResources = this.Player;
        // The price is paid before the refill, then the modes manager switches to that mode.
        hasResources.PayPrice(consumable.RefillPrice);

        this.RefillConsumableForMode(mode);
        this.ModesManager.SwitchToMode(mode);
    }

    private void RefillConsumableForMode(BattlePreparationMode mode)
    {
        var consumable = this.GetConsumable(mode);
        // The coins of the refill price, for analytics only.
        var price = consumable.RefillPrice.Real;
        // Each mode logs its own coins-spent reason and then refills on the preparation. Other
        // modes do nothing.
        switch (mode)
        {
            case BattlePreparationMode.Healing:
                AnalyticLogger.LogCoinsSpent(AnalyticLogger.CoinsSpentReason.HealingRefresh, price);
                this.battlePreparation.RefillBattleHealings();
                break;
            case BattlePreparationMode.Resurrection:
                AnalyticLogger.LogCoinsSpent(AnalyticLogger.CoinsSpentReason.ReanimationRefresh, price);
                this.battlePreparation.RefillBattleResurrections();
                break;
            case BattlePreparationMode.AirStrike:
                AnalyticLogger.LogCoinsSpent(AnalyticLogger.CoinsSpentReason.AirStrikeRefresh, price);
                this.battlePreparation.RefillBattleAirStrikes();
                break;
        }
    }

    private void ResourceBuyAcceptedHandler(BuyResourceAcceptedEventArgs e, BattlePreparationMode mode)
    {
        var shop = GameContext.Game.Shop;
        var product = shop.GetResourceAqcuiringProduct(e.Resource, e.Amount);
        // Pairs the shop product for the accepted resource and amount with a refill of the
        // captured mode, then executes the binding.
        ShopProductAcquiringBinding binding = new ShopProductAcquiringBinding(product, () => this.RefillConsumable(mode));
        binding.Execute();
    }

    private void ShowRefillConsumableProposition(BattlePreparationMode mode, BattlePreparationConsumableAction consumable)
    {
        string title = Loc.GetTranslation("PopupConfirm", "RefillConsumableTitle");
        string message = Loc.GetTranslation("PopupConfirm", "RefillConsumableMessage");

        string consumablename = this.GetConsumableTranslation(mode);
        // The translated message takes the consumable name as argument 0 and the price's Real
        // amount as argument 1.
        string fullmessage = string.Format(message, consumablename, consumable.RefillPrice.Real);

        Action<DialogResult> dialogCloseHandler = result => this.OnRefillConsumablePopupClose(result, mode, consumable);
        PopupManager.ShowPriceConfirmationDialog(title, fullmessage, Price.FromMoney(consumable.RefillPrice), dialogCloseHandler);
    }

    private void ShowLeaveConfirmationPopup()
    {
        string title = Loc.GetTranslation("PopupConfirm", "LeaveBattleTitle");
        string message = Loc.GetTranslation("PopupConfirm", "LeaveBattleMessage");
        string yes = Loc.GetTranslation("PopupConfirm", "YesButton");
        string no = Loc.GetTranslation("PopupConfirm", "NoButton");

        // Leaving first removes this presenter's handlers, then tells the location to leave. The
        // No option carries no action.
        var leaveOption = new PopupOption(yes, () => { this.Disable(); this.location.LeaveBattle(); });
        var continueOption = new PopupOption(no);
        PopupManager.ShowOptionPopup(title, message, leaveOption, continueOption);
    }

    private void AuthorizationController_LoginSucceeded(LoginSucceededEventArgs e)
    {
        // The preparation is rebuilt only when the logged-in profile holds a battle-preparing
        // state and the setup screen is current. In that case the modes are reactivated at the
        // default, the view is reinitialized from the squad and shown with input on.
        if (e.ProfileData.BattlePreparingStateData != null && this.IsBattlePreparationActive)
        {
            var defaultMode = this.ModesManager.DefaultMode;
            this.ModesManager.ActivateBattleWavePreparation();
            this.ModesManager.SwitchToMode(defaultMode);
            this.view.Initialize(this.battle.PlayerSquad);
            this.view.SetAvailablePreparationModes(this.ModesManager.AvailableModes);
            this.view.SetEnabledInput(true);
            this.view.Show();
        }

        // The HUD is hidden whether or not the preparation was rebuilt.
        PersistentGenericSingleton<ProgressHUD>.Instance.Hide();
    }

    private void SocialConnections_ConnectSucceeded()
    {
        if (this.connectRequestSended)
        {
            PersistentGenericSingleton<ProgressHUD>.Instance.Hide();
            this.connectRequestSended = false;
            ScreensController.ShowScreen<FriendsHelpScreen>();
        }
    }

    private void SocialConnections_ConnectFailed()
    {
        if (this.connectRequestSended)
        {
            PersistentGenericSingleton<ProgressHUD>.Instance.Hide();
            this.connectRequestSended = false;
        }
    }

    private void View_FriendsHelpRequested()
    {
        // Connected players go straight to the friends help screen. Otherwise nothing happens
        // while a connect is pending.
        if (this.SocialConnections.HasConnectedSocialNetworks)
        {
            ScreensController.ShowScreen<FriendsHelpScreen>();
        }
        else if (!this.connectRequestSended)
        {
            // A single network is connected directly, with the HUD up until the connect result.
            // Any other count opens a selection popup that opens the screen on success.
            if (this.SocialConnections.Count() == 1)
            {
                var connection = this.SocialConnections.First();
                PersistentGenericSingleton<ProgressHUD>.Instance.Show();
                this.connectRequestSended = true;
                connection.Connect();
            }
            else
            {
                PopupManager.ShowNotConnectedSocialNetworksSelection(connectedSuccessfully =>
                {
                    if (connectedSuccessfully)
                    {
                        ScreensController.ShowScreen<FriendsHelpScreen>();
                    }
                });
            }
        }
    }

    private void BattlePreparationModesManager_ModeSwitched(IBattlePreparationMode mode)
    {
        this.view.SetMode(mode);
    }

    private void BattlePreparation_PreparationTimeElapsed()
    {
        // Closes any open popup, such as a refill dialog, and the HUD before forcing the
        // continuation.
        PopupManager.HideActivePopups();
        PersistentGenericSingleton<ProgressHUD>.Instance.Hide();
        this.TryContinueBattle();
    }

    private void BattleVisualizer_SoldiersArranged()
    {
        // Continues only if a continuation is waiting. Arrangements at other times are ignored.
        if (this.isWaitingForBattleStart)
        {
            this.ContinueBattle();
        }
    }

    private void Battle_SimulationInfoReceived()
    {
        // Switches to the main battle screen, hides the HUD, then starts playback of the received
        // simulation.
        this.ScreensController.ShowScreen<MainBattleMenuScreen>();
        PersistentGenericSingleton<ProgressHUD>.Instance.Hide();
        this.StartBattle();
    }

    private void Battle_BattleFlowDesynchronized()
    {
        // On desynchronization all handlers are removed and the HUD is hidden.
        this.Disable();
        PersistentGenericSingleton<ProgressHUD>.Instance.Hide();
    }

    private void CameraTweener_TweenFinished()
    {
        // Runs once per continuation because it detaches itself. Afterwards the camera
        // auto-focuses and also accepts manual control.
        this.BattleCameraTweenTransform.TweenFinished -= this.CameraTweener_TweenFinished;
        this.CameraManager.SetCameraControllingState(BattleCameraManager.CameraControllingState.AutoFocusPlusManualControlling);
    }

    private void View_FightButtonTapped()
    {
        this.TryContinueBattle();
    }

    private void View_HomeButtonTapped()
    {
        this.ShowLeaveConfirmationPopup();
    }

    private void View_ItemSelected(BattlePreparationMode selectedMode)
    {
        BattlePreparationMode currentMode = this.ModesManager.CurrentMode;
        // Tapping the current mode again returns to the default mode if that mode is available.
        // Otherwise nothing changes.
        if (currentMode == selectedMode)
        {
            BattlePreparationMode defaultMode = this.ModesManager.DefaultMode;
            if (this.ModesManager.IsModeAvailable(defaultMode))
            {
                this.ModesManager.SwitchToMode(defaultMode);
            }
        }
        else
        {
            BattlePreparationConsumableAction consumable = this.GetConsumable(selectedMode);
            // A different mode switches at once when it has no consumable or its consumable can be
            // consumed. An exhausted but refillable one offers a paid refill, and otherwise a hint
            // says it is unavailable.
            if (consumable == null || consumable.CanConsume)
            {
                this.ModesManager.SwitchToMode(selectedMode);
            }
            else if (consumable.CanRefill)
            {
                this.ShowRefillConsumableProposition(selectedMode, consumable);
            }
            else
            {
                ShowModeUnavailableHint(selectedMode);
            }
        }
    }
}
