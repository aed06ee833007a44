/*
 * Drives the battle-preparation HUD. In Awake it finds the SetupBattleButtonView children, and it
 * shows only the modes given to SetAvailablePreparationModes, styling each button from its
 * consumable's count and state. UpdateView recomputes the buttons on Show, on Initialize while
 * shown, and on every ConsumableValueChanged from the current consumable set. SetMode tracks the
 * chosen mode, shows its tip as the title and highlights its button. Taps on the mode, back, fight
 * and friends-help buttons are passed out as events. The timer label refreshes every frame, so
 * SetTimer must run before the first Update.
 */
using System;
using System.Linq;
using UnityEngine;
using Dranera.PocketTroopers.Common.Utils;

    public class SetupBattleView : MonoBehaviour
    {
        [SerializeField]
        protected UIEventButton backButton;

        [SerializeField]
        protected UITable buttonsTable;

        [SerializeField]
        protected UIEventButton fightButton;

        [SerializeField]
        protected SlidingObject hudShifter;

        [SerializeField]
        protected Collider inputBlockCollider;

        [SerializeField]
        protected UILabel preparationModeTitle;

        [SerializeField]
        protected ProgressMultiwaveView progressMultiwaveView;

        [SerializeField]
        protected UILabel timerLabel;

        [SerializeField]
        protected Color defaultModeButtonColor;

        [SerializeField]
        protected Color refillModeButtonColor;

        [SerializeField]
        protected Color disabledModeButtonColor;

        [SerializeField]
        protected Color defaultLableColor = Color.white;

        [SerializeField]
        protected Color selectedLableColor = Color.white;

        [SerializeField]
        protected UIEventButton friendsHelpButton;

        /// <summary>
        /// This is assigned by Initialize(IBattleSquadConsumableActions). GetConsumable
        /// dereferences it for Healing, Resurrection, AirStrike and FriendHelp, so those lookups
        /// need it set first.
        /// </summary>
        protected IBattleSquadConsumableActions consumables;

        /// <summary>
        /// This is null until SetAvailablePreparationModes runs, and both SetMode and UpdateView
        /// call Contains on it.
        /// </summary>
        System.Collections.Generic.List<BattlePreparationMode> availableModes;
        /// <summary>
        /// Collected once in Awake. GetComponentsInChildren without includeInactive skips buttons
        /// on objects that are inactive at that moment.
        /// </summary>
        SetupBattleButtonView[] modeButtons;
        ITimerInfo timer;
        IBattlePreparationMode currentMode;
        /// <summary>
        /// Guards Show and Hide, so the slide-in and dismiss run only on a real change of state.
        /// </summary>
        bool isShown;

        public event Action BackButtonTapped;

        public event Action FightButtonTapped;
        
        public event Action<BattlePreparationMode> ItemSelected;

        public event Action FriendsHelpRequested;

        private SocialConnections SocialConnections
        {
            get
            {
                return GameContext.Game.Player.SocialConnections;
            }
        }

        protected void Awake()
        {
            Initialize();
        }

        protected void OnDestroy()
        {
            // Unsubscribing here stops the consumable source from calling UpdateView on a
            // destroyed view.
            CleanUpConsumables();
        }

        protected virtual void Start()
        {
            this.friendsHelpButton.Click += OnFriendsHelpButtonTapped;
        }

        void CleanUpConsumables()
        {
            if (consumables != null)
            {
                consumables.ConsumableValueChanged -= Consumables_ConsumableValueChanged;
            }
        }

        protected void Update()
        {
            UpdateTimerLabel();
        }

        public void Show()
        {
            // A repeated Show while already shown does nothing. Later consumable changes reach the
            // view through ConsumableValueChanged instead.
            if (!isShown)
            {
                // The title stays blank after each show until SetMode or a mode state update
                // writes a tip.
                preparationModeTitle.text = string.Empty;
                hudShifter.BringIn();
                UpdateView();
                isShown = true;
            }
        }

        public void Hide()
        {
            if (isShown)
            {
                hudShifter.Dismiss();
                isShown = false;
            }
        }

        public void InitializeProgressView(int currentWave, int wavesCount)
        {
            // The arguments are passed in the opposite order, because
            // ProgressMultiwaveView.Initialize takes wavesCount first.
            progressMultiwaveView.Initialize(wavesCount, currentWave);
        }

        public void SetCurrentWave(int currentWaveNumber)
        {
            progressMultiwaveView.SetCurrentWave(currentWaveNumber);
        }

        public void SetTimer(ITimerInfo timerInfo)
        {
            // The timer is checked here because UpdateTimerLabel dereferences it every frame.
            AssertUtils.NotNull(timerInfo, "timerInfo");
            this.timer = timerInfo;
        }

        public void SetEnabledInput(bool isEnabled)
        {
            // Input is blocked by enabling inputBlockCollider, so the flag is inverted:
            // SetEnabledInput(false) turns the blocker on.
            inputBlockCollider.enabled = !isEnabled;
        }

        public void Initialize(IBattleSquadConsumableActions consumableActions)
        {
            // Unsubscribing the previous set first means a replaced source no longer triggers
            // UpdateView. Passing the same object twice still leaves one subscription.
            // consumableActions must not be null, because it is subscribed to at once.
            CleanUpConsumables();

            consumables = consumableActions;
            consumables.ConsumableValueChanged += Consumables_ConsumableValueChanged;

            if (isShown)
            {
                UpdateView();
            }
        }

        public void SetAvailablePreparationModes(BattlePreparationMode[] availableModes)
        {
            // The array is copied, so later changes to the caller's array do not change the
            // available modes.
            this.availableModes = new System.Collections.Generic.List<BattlePreparationMode>(availableModes);
        }

        public void SetMode(IBattlePreparationMode mode)
        {
            // A mode outside the available list is ignored, and the previous mode, title and
            // highlight stay as they were.
            bool contains = availableModes.Contains(mode.Mode);
            if (!contains)
            {
                return;
            }

            if (currentMode != null)
            {
                // The old mode's handler is removed before switching, so only the current mode can
                // rewrite the title.
                currentMode.StateUpdated -= CurrentMode_StateUpdated;
            }

            currentMode = mode;
            currentMode.StateUpdated += CurrentMode_StateUpdated;

            SetPreparationModeTitle(currentMode);
            // Buttons whose ButtonType equals the new mode are highlighted, and all others are
            // cleared.
            foreach (SetupBattleButtonView button in modeButtons)
            {
                bool isSelected = button.ButtonType == currentMode.Mode;
                button.SetSelected(isSelected);
            }
        }

        protected virtual BattlePreparationConsumableAction GetConsumable(BattlePreparationMode buttonType)
          {
            // Maps a button type to its consumable. Other modes, such as AttackSettings, return
            // null, which UpdateView treats as a button with no consumable state to apply.
            switch (buttonType)
            {
                case BattlePreparationMode.Healing:
                    return consumables.HealingConsumableAction;
                case BattlePreparationMode.Resurrection:
                    return consumables.ResurrectionConsumableAction;
                case BattlePreparationMode.AirStrike:
                    return consumables.AirStrikeConsumableAction;
                case BattlePreparationMode.FriendHelp:
                    return consumables.FriendHelpConsumableAction;
                default:
                    return null;
            }
        }

        private void Initialize()
        {
            modeButtons = GetComponentsInChildren<SetupBattleButtonView>();

            if (modeButtons != null)
            {
                foreach (var modeButton in modeButtons)
                {
                    modeButton.ButtonTap += ModeButton_ButtonTap;
                    // Every mode button gets the same label colours from this view's serialized
                    // fields.
                    modeButton.Initialize(defaultLableColor,
                            selectedLableColor);
                }
            }

            backButton.Click += OnBackButtonTapped;
            fightButton.Click += OnFightButtonTapped;
        }

        bool IsTutorialNow()
        {
            // An empty player army is treated as the tutorial, which keeps the friends-help button
            // hidden.
            return GameContext.Game.Player.Army.IsEmpty;
        }

        private void EnableFriendsHelpButton(bool enable)
        {
            // The parent object is toggled, so anything grouped with the button under that parent
            // shows and hides with it.
            this.friendsHelpButton.transform.parent.gameObject.SetActive(enable);
        }

        private bool CanUserUseFriendHelpConsumableItem()
        {
            var fhConsumable = this.GetConsumable(BattlePreparationMode.FriendHelp);
            // A missing FriendHelp consumable counts as unusable.
            return fhConsumable != null && fhConsumable.CanConsume;
        }

        private void OnItemSelected(BattlePreparationMode buttonType)
        {
            var handler = ItemSelected;
            if (handler != null)
            {
                handler(buttonType);
            }
        }

        void SetPreparationModeTitle(IBattlePreparationMode mode)
        {
            preparationModeTitle.text = mode.Tip;
        }

        void UpdateTimerLabel()
        {
            TimeSpan timeRemaining = timer.TimeRemaining;

            // At zero or negative remaining time the label is hidden instead of showing a zero
            // countdown.
            if (timeRemaining.TotalSeconds <= 0)
            {
                timerLabel.enabled = false;
            }
            else
            {
                timerLabel.enabled = true;
                timerLabel.text = DateTimeUtility.ToShortString(timeRemaining);
            }
        }

        protected virtual void UpdateView()
        {
            // Friends help needs social connections, a consumable friend-help item, and a
            // non-empty army. The && chain skips the consumable lookup when there are no
            // connections.
            bool isFriendHelpEnabled = this.SocialConnections.Any() && this.CanUserUseFriendHelpConsumableItem() && !this.IsTutorialNow();
            this.EnableFriendsHelpButton(isFriendHelpEnabled);

            foreach (var modeButton in modeButtons)
            {
                bool isAvailable = availableModes.Contains(modeButton.ButtonType);
                // Unavailable modes are hidden and skipped before any consumable lookup.
                modeButton.gameObject.SetActive(isAvailable);

                if (!isAvailable)
                {
                    continue;
                }

                BattlePreparationConsumableAction consumableItem = GetConsumable(modeButton.ButtonType);

              // A null consumable leaves the button active with whatever view state it had before.
              if (consumableItem != null)
              {
                  // A MaxCount of 0 hides the button even though its mode is available.
                  if (consumableItem.MaxCount != 0)
                  {
                      // A consumable item gets the default colour. Otherwise a refillable item
                      // gets the refill colour and stays enabled. Otherwise the button gets the
                      // disabled colour and shows neither count nor icon. For example, Count 0
                      // with CanRefill shows the refill icon on the refill colour.
                      if (consumableItem.CanConsume)
                      {
                          modeButton.SetupView(defaultModeButtonColor, consumableItem.Count, true);
                      }
                      else if (consumableItem.CanRefill)
                      {
                          modeButton.SetupView(refillModeButtonColor, consumableItem.Count, true);
                      }
                      else
                      {
                          modeButton.SetupView(disabledModeButtonColor, consumableItem.Count, false);
                      }
                  }
                  else
                  {
                      modeButton.gameObject.SetActive(false);
                  }
              }
            }

            // Repositioning after the visibility changes lets the table layout follow the buttons
            // just shown or hidden.
            buttonsTable.Reposition();
        }

        void CurrentMode_StateUpdated()
        {
            // A mode state change refreshes only the title, and the button highlights stay as
            // SetMode left them.
            SetPreparationModeTitle(currentMode);
        }

        void Consumables_ConsumableValueChanged()
        {
            // Every consumable change rebuilds the whole button row, whether or not the view is
            // shown.
            UpdateView();
        }

        void ModeButton_ButtonTap(BattlePreparationMode buttonType)
        {
            // The tap is relayed with the button's mode. This view does not switch modes itself,
            // so the handler of ItemSelected must call SetMode.
            OnItemSelected(buttonType);
        }

        void OnBackButtonTapped()
        {
            var handler = BackButtonTapped;
            if (handler != null)
            {
                handler();
            }
        }

        void OnFightButtonTapped()
        {
            var handler = FightButtonTapped;
            if (handler != null)
            {
                handler();
            }
        }

        void OnFriendsHelpButtonTapped()
        {
            var handler = this.FriendsHelpRequested;
            if (handler != null)
            {
                handler();
            }
        }
    }
