/*
 * Drives the player's preparation phase between battle waves. Awake caches the battle from
 * GameContext, and Start wires the view's mode, back and fight buttons. Battle, login and
 * visualizer events are subscribed only between Enable and Disable. The fight button or the timer
 * ends preparation: TryContinueBattle hides the view, then continues at once or waits for
 * SoldiersArranged. The simulation info that follows switches to the main battle screen and starts
 * visualization, while choosing an empty consumable mode can lead to a paid refill.
 */
using System;

using Dranera.PocketTroopers;

using UnityEngine;

public abstract class SetupBattlePresenterBase : MonoBehaviour
{
    /// <summary>
    /// Seconds for the camera tween at normal speed; GetCameraMovingTime divides it by the
    /// visualizer speed-up.
    /// </summary>
    private const float RESET_CAMERA_TIME = 2;

    [SerializeField]
    protected SetupBattleWithFriendsView view;

    private Battle battle;

    private BattleSquadPreparation battlePreparation;

    private IBattleSquadConsumableActions consumables;

    protected Game game;

    /// <summary>
    /// TryContinueBattle sets this and ContinueBattle clears it. A SoldiersArranged event therefore
    /// resumes the battle only while a start is pending.
    /// </summary>
    private bool isWaitingForBattleStart;

    private BattleLocation location;

    private Player player;

    protected SetupBattlePresenterBase()
    {
    }

    private BattleCameraTweenTransform BattleCameraTweenTransform
    {
        get
        {
            return Singleton<BattleCameraTweenTransform>.Instance;
        }
    }

    private BattleVisualizer BattleVisualizer
    {
        get
        {
            return Singleton<BattleVisualizer>.Instance;
        }
    }

    private BattleCameraManager CameraManager
    {
        get
        {
            return Singleton<BattleCameraManager>.Instance;
        }
    }

    private Grid Grid
    {
        get
        {
            return Singleton<Grid>.Instance;
        }
    }

    /// <summary>
    /// True only while the setup battle menu screen is current; this decides whether the view is
    /// hidden or rebuilt.
    /// </summary>
    private bool IsBattlePreparationActive
    {
        get
        {
            return ScreensController.CurrentScreen is SetupBattleMenuScreen;
        } 
    }

    private BattlePreparationModesManager ModesManager
    {
        get
        {
            return Singleton<BattlePreparationModesManager>.Instance;
        }
    }

    protected MenuScreensController ScreensController
    {
        get
        {
            return Singleton<MenuScreensController>.Instance;
        }
    }

    private SoldierSelector SoldierSelector
    {
        get
        {
            return Singleton<SoldierSelector>.Instance;
        }
    }

    /// <summary>
    /// All battle state is cached once here. game.CurrentLocation must already be a BattleLocation
    /// at this point, or the cast throws.
    /// </summary>
    protected void Awake()
    {
        game = GameContext.Game;
        player = game.Player;
        location = (BattleLocation)game.CurrentLocation;
        battle = location.Battle;
        battlePreparation = battle.BattleSquadPreparation;
        consumables = battle.PlayerSquad;
    }

    /// <summary>
    /// Handlers added by Enable are dropped whenever the component is disabled; the view
    /// subscriptions made in Start are not touched here.
    /// </summary>
    protected void OnDisable()
    {
        RemoveEventHandlers();
    }

    /// <summary>
    /// ModesManager receives the preparation object before the view is initialized, and before any
    /// later Enable activates or switches modes.
    /// </summary>
    protected virtual void Start()
    {
        ModesManager.Initialize(battlePreparation);

        view.ItemSelected += View_ItemSelected;
        view.BackButtonTapped += View_HomeButtonTapped;
        view.FightButtonTapped += View_FightButtonTapped;

        InitializePreparation();
    }

    /// <summary>
    /// Besides outside callers, the leave-battle confirmation and a flow desynchronization also
    /// call this.
    /// </summary>
    public void Disable()
    {
        ModesManager.DeactivateBattleWavePreparation();
        RemoveEventHandlers();
    }

    /// <summary>
    /// Handlers are added before modes are activated, so the ModeSwitched raised by the final
    /// SwitchToMode reaches the view through SetMode.
    /// </summary>
    public void Enable()
    {
        AddEventHandlers();
        ModesManager.ActivateBattleWavePreparation();

        view.SetTimer(battlePreparation.Timer);
        view.SetCurrentWave(battle.CurrentWave);
        view.SetAvailablePreparationModes(ModesManager.AvailableModes);
        view.SetEnabledInput(true);

        view.Show();

        var defaultMode = ModesManager.DefaultMode;
        ModesManager.SwitchToMode(defaultMode);
    }

    /// <summary>
    /// A profile with no current mission data sends the player to the end battle screen with an
    /// auto-focus camera. Otherwise the setup screen must be current: modes are then reactivated
    /// and the view is rebuilt from the squad. The progress HUD is hidden in every branch.
    /// </summary>
    private void AuthorizationController_LoginSucceeded(LoginSucceededEventArgs e)
    {
        if (e.ProfileData.CurrentMissionData == null)
        {
            CameraManager.SetCameraControllingState(BattleCameraManager.CameraControllingState.AutoFocus);
            ScreensController.ShowScreen<EndBattleMenuScreen>();
        }
        else if (IsBattlePreparationActive)
        {
            var defaultMode = ModesManager.DefaultMode;
            ModesManager.ActivateBattleWavePreparation();
            ModesManager.SwitchToMode(defaultMode);

            view.Initialize(battle.PlayerSquad);
            view.SetAvailablePreparationModes(ModesManager.AvailableModes);
            view.SetEnabledInput(true);

            view.Show();
        }

        PersistentGenericSingleton<ProgressHUD>.Instance.Hide();
    }

    private void BattlePreparationModesManager_ModeSwitched(IBattlePreparationMode mode)
    {
        view.SetMode(mode);
    }

    /// <summary>
    /// When the timer runs out, any open popups are closed and the battle continues just as if
    /// fight had been tapped.
    /// </summary>
    private void BattlePreparation_PreparationTimeElapsed()
    {
        PopupManager.HideActivePopups();
        PersistentGenericSingleton<ProgressHUD>.Instance.Hide();
        TryContinueBattle();
    }

    /// <summary>
    /// Arrangement events that arrive while no start is pending are ignored.
    /// </summary>
    private void BattleVisualizer_SoldiersArranged()
    {
        if (isWaitingForBattleStart)
        {
            ContinueBattle();
        }
    }

    /// <summary>
    /// Simulation info is the point where the main battle screen replaces the preparation UI and
    /// the visualizer plays the wave.
    /// </summary>
    private void Battle_SimulationInfoReceived()
    {
        ScreensController.ShowScreen<MainBattleMenuScreen>();
        PersistentGenericSingleton<ProgressHUD>.Instance.Hide();

        StartBattle();
    }

    private void Battle_BattleFlowDesynchronized()
    {
        Disable();
        PersistentGenericSingleton<ProgressHUD>.Instance.Hide();
    }

    /// <summary>
    /// The handler removes itself, so it runs once per ContinueBattle. Manual camera control is
    /// allowed only after the tween ends.
    /// </summary>
    private void CameraTweener_TweenFinished()
    {
        BattleCameraTweenTransform.TweenFinished -= CameraTweener_TweenFinished;

        CameraManager.SetCameraControllingState(BattleCameraManager.CameraControllingState.AutoFocusPlusManualControlling);
    }

    private void View_FightButtonTapped()
    {
        TryContinueBattle();
    }

    /// <summary>
    /// Leaving the battle needs confirmation. The yes option detaches handlers before the location
    /// leaves the battle; the no option only closes the popup.
    /// </summary>
    private void View_HomeButtonTapped()
    {
        var title = Loc.GetTranslation("PopupConfirm", "LeaveBattleTitle");
        var message = Loc.GetTranslation("PopupConfirm", "LeaveBattleMessage");

        var confirmAction = new PopupOption(Loc.GetTranslation("PopupConfirm", "YesButton"),
                                            () =>
                                            {
                                                Disable();
                                                location.LeaveBattle();
                                            });
        var cancelAction = new PopupOption(Loc.GetTranslation("PopupConfirm", "NoButton"));

        PopupManager.ShowOptionPopup(title, message, confirmAction, cancelAction);
    }

    /// <summary>
    /// Choosing the active mode again switches back to the default mode when it is available. For
    /// any other mode: a mode without a consumable switches at once, and a usable consumable also
    /// switches. An empty but refillable consumable offers a refill only to a logged-in player.
    /// Otherwise the three consumable modes show a red hint.
    /// </summary>
    private void View_ItemSelected(BattlePreparationMode selectedMode)
    {
        var currentMode = ModesManager.CurrentMode;
        if (currentMode == selectedMode)
        {
            var defaultMode = ModesManager.DefaultMode;
            if (ModesManager.IsModeAvailable(defaultMode))
            {
                ModesManager.SwitchToMode(defaultMode);
            }
            return;
        }

        var consumable = GetConsumable(selectedMode);

        if (consumable == null)
        {
            ModesManager.SwitchToMode(selectedMode);
        }
        else if (consumable.CanConsume)
        {
            ModesManager.SwitchToMode(selectedMode);
        }
        else if (consumable.CanRefill && player.IsLoggedIn)
        {
            ShowRefillConsumableProposition(selectedMode, consumable);
        }
        else
        {
            switch (selectedMode)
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
    }

    protected virtual void AddEventHandlers()
    {
        // Should unsubscribe in RemoveEventHandlers, because this presenter is disabled when battle is not in progress.
        game.AuthorizationController.LoginSucceeded += AuthorizationController_LoginSucceeded;

        battlePreparation.PreparationTimeElapsed += BattlePreparation_PreparationTimeElapsed;
        BattleVisualizer.SoldiersArranged += BattleVisualizer_SoldiersArranged;
        battle.SimulationInfoReceived += Battle_SimulationInfoReceived;
        battle.BattleFlowDesynchronized += Battle_BattleFlowDesynchronized;
        ModesManager.ModeSwitched += BattlePreparationModesManager_ModeSwitched;
    }

    /// <summary>
    /// Both OnDisable and Disable call this, so an override that adds handlers in AddEventHandlers
    /// should remove the same handlers here.
    /// </summary>
    protected virtual void RemoveEventHandlers()
    {
        game.AuthorizationController.LoginSucceeded -= AuthorizationController_LoginSucceeded;

        battlePreparation.PreparationTimeElapsed -= BattlePreparation_PreparationTimeElapsed;
        BattleVisualizer.SoldiersArranged -= BattleVisualizer_SoldiersArranged;
        battle.SimulationInfoReceived -= Battle_SimulationInfoReceived;
        battle.BattleFlowDesynchronized -= Battle_BattleFlowDesynchronized;
        ModesManager.ModeSwitched -= BattlePreparationModesManager_ModeSwitched;
    }

    /// <summary>
    /// The tween handler is subscribed before the tween starts, so manual camera control returns
    /// once the tween ends. Input stays locked while the wave runs.
    /// </summary>
    private void ContinueBattle()
    {
        BattleCameraTweenTransform.TweenFinished += CameraTweener_TweenFinished;
        BattleCameraTweenTransform.TweenCameraToBattleInitialState(GetCameraMovingTime());

        isWaitingForBattleStart = false;
        view.SetEnabledInput(false);
        battle.ContinueBattle();
    }

    private ConsumableActionFacade GetConsumable(BattlePreparationMode buttonType)
    {
        switch (buttonType)
        {
            case BattlePreparationMode.Healing:
                return consumables.HealingConsumableAction;
            case BattlePreparationMode.Resurrection:
                return consumables.ResurrectionConsumableAction;
            case BattlePreparationMode.AirStrike:
                return consumables.AirStrikeConsumableAction;
            default:
                return null;
        }
    }

    /// <summary>
    /// Example: with SpeedUpMultiplier 2, the camera returns in 2 / 2 = 1 second. The same value
    /// delays the progress HUD in TryContinueBattle.
    /// </summary>
    private float GetCameraMovingTime()
    {
        return RESET_CAMERA_TIME / BattleVisualizer.SpeedUpMultiplier;
    }

    /// <summary>
    /// Only the three consumable modes have names; any other mode throws. The refill proposition is
    /// reached only for modes where GetConsumable returned a consumable.
    /// </summary>
    private string GetConsumableTranslation(BattlePreparationMode selectedMode)
    {
        switch (selectedMode)
        {
            case BattlePreparationMode.Healing:
                return Loc.GetTranslation("Battle", "AidKits");

            case BattlePreparationMode.Resurrection:
                return Loc.GetTranslation("Battle", "ReanimationUnits");

            case BattlePreparationMode.AirStrike:
                return Loc.GetTranslation("Battle", "AirStrikes");

            default:
                throw new ArgumentException(string.Format("There is no consumable for a battle preparation mode {0}", selectedMode));
        }
    }

    private void InitializePreparation()
    {
        SoldierSelector.Initialize(Grid);
        view.SetTimer(battlePreparation.Timer);
        view.InitializeProgressView(battle.CurrentWave, battle.WavesCount);
        view.Initialize(battle.PlayerSquad);
    }

    private bool IsEnoughMoneyToRefill(ConsumableActionFacade consumable)
    {
        var money = player.Money;
        return money.IsEnough(consumable.RefillPrice);
    }

    /// <summary>
    /// Only a confirmed dialog acts. Money is checked again at that point, and a shortfall leads to
    /// a purchase suggestion instead of a refill.
    /// </summary>
    private void OnRefillConsumablePopupClose(DialogResult result, BattlePreparationMode mode, ConsumableActionFacade consumable)
    {
        if (result == DialogResult.Confirmed)
        {
            if (IsEnoughMoneyToRefill(consumable))
            {
                RefillConsumable(mode);
            }
            else
            {
                SuggestBuyMoneyForConsumable(mode, consumable);
            }
        }
    }

    /// <summary>
    /// The consumable is fetched again by mode, so its price is read at refill time. The price is
    /// subtracted through the player's IHasResources view, then the counts are restored and the
    /// mode is entered.
    /// </summary>
    private void RefillConsumable(BattlePreparationMode mode)
    {
        var consumable = GetConsumable(mode);
        AnalyticLogger.LogInBattleSkillRefresh(mode);

        IHasResources money = player;
        money.SetMoney(money.Money - consumable.RefillPrice);

        RefillConsumableForMode(mode);
        ModesManager.SwitchToMode(mode);
    }

    private void RefillConsumableForMode(BattlePreparationMode selectedMode)
    {
        var consumable = GetConsumable(selectedMode);

        switch (selectedMode)
        {
            case BattlePreparationMode.Healing:
                // Analytics record only the Real part of the refill price.
                AnalyticLogger.LogCoinsSpent(AnalyticLogger.CoinsSpentReason.HealingRefresh, consumable.RefillPrice.Real);
                battlePreparation.RefillBattleHealings();
                break;

            case BattlePreparationMode.Resurrection:
                AnalyticLogger.LogCoinsSpent(AnalyticLogger.CoinsSpentReason.ReanimationRefresh, consumable.RefillPrice.Real);
                battlePreparation.RefillBattleResurrections();
                break;

            case BattlePreparationMode.AirStrike:
                AnalyticLogger.LogCoinsSpent(AnalyticLogger.CoinsSpentReason.AirStrikeRefresh, consumable.RefillPrice.Real);
                battlePreparation.RefillBattleAirStrikes();
                break;
        }
    }

    /// <summary>
    /// Once the shop product is acquired, RefillConsumable runs and charges the full refill price.
    /// </summary>
    private void ResourceBuyAcceptedHandler(BuyResourceAcceptedEventArgs e, BattlePreparationMode mode)
    {
        var shop = GameContext.Game.Shop;
        var product = shop.GetResourceAqcuiringProduct(e.Resource, e.Amount);
        var productAcquiringBinding = new ShopProductAcquiringBinding(product, () => RefillConsumable(mode));
        productAcquiringBinding.Execute();
    }

    private void ShowBuyResourcePopup(BattlePreparationMode mode, PlayerResourceType resource, int resourceLack)
    {
        PopupManager.ShowBuyResourceOffer(resource, resourceLack, e => ResourceBuyAcceptedHandler(e, mode));
    }

    /// <summary>
    /// The message pattern gets the localized consumable name as {0} and the price amount as {1}.
    /// The close handler captures the mode and consumable for OnRefillConsumablePopupClose.
    /// </summary>
    private void ShowRefillConsumableProposition(BattlePreparationMode selectedMode, ConsumableActionFacade consumable)
    {
        var iconSource = Price.FromMoney(consumable.RefillPrice);
        var title = Loc.GetTranslation("PopupConfirm", "RefillConsumableTitle");
        var messagePattern = Loc.GetTranslation("PopupConfirm", "RefillConsumableMessage");

        var consumableName = GetConsumableTranslation(selectedMode);
        var message = string.Format(messagePattern, consumableName, iconSource.ResourceAmount);

        Action<DialogResult> dialogCloseHandler = result => OnRefillConsumablePopupClose(result, selectedMode, consumable);
        PopupManager.ShowPriceConfirmationDialog(title, message, iconSource, dialogCloseHandler, PopupIcon.Alert, false);
    }

    private void StartBattle()
    {
        BattleVisualizer.StartBattle(battle.CurrentSimulationInfo, battle.IsLastOrSingleBattle);
    }

    /// <summary>
    /// Example: a Virtual price of 50 with 30 owned gives a cashLack of 20 and a cash purchase
    /// offer for 20. When cash is not short, the shop offer opens on Gold.
    /// </summary>
    private void SuggestBuyMoneyForConsumable(BattlePreparationMode mode, ConsumableActionFacade consumable)
    {
        var money = player.Money;
        var cashLack = consumable.RefillPrice.Virtual - money.Virtual;
        if (cashLack > 0)
        {
            ShowBuyResourcePopup(mode, PlayerResourceType.Cash, cashLack);
        }
        else
        {
            PopupManager.ShowEnterShopOffer(PlayerResourceType.Gold);
        }
    }

    /// <summary>
    /// Arrangement state is read before modes are deactivated. The waiting flag is set in both
    /// branches. If arrangement is done, the battle continues now and the progress HUD is delayed
    /// by the camera time. Otherwise the HUD stays up until BattleVisualizer_SoldiersArranged calls
    /// ContinueBattle.
    /// </summary>
    private void TryContinueBattle()
    {
        var isSoldiersArrangementFinished = !BattleVisualizer.IsSoldiersArrangementInProgress;
        
        ModesManager.DeactivateBattleWavePreparation();

        if (IsBattlePreparationActive)
        {
            view.Hide();
        }

        isWaitingForBattleStart = true;
        if (isSoldiersArrangementFinished)
        {
            PersistentGenericSingleton<ProgressHUD>.Instance.ShowWithAdditionalDelay(GetCameraMovingTime());
            ContinueBattle();
        }
        else
        {
            PersistentGenericSingleton<ProgressHUD>.Instance.Show();
        }
    }
}
