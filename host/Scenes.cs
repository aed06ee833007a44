/*
 * Builds each of the client's scenes in code. Each builder creates GameObjects through
 * SceneBuilder.Add and fills the components' serialized fields by name through Set, then Start
 * registers one builder per scene name with EngineLoop and loads the boot scene. Every name except
 * Boot is the string of a Scene enum value, and the three battle scenes share one builder. The
 * field names given to Set and the GameObject names are plain strings: the first must match the
 * components' fields, and some of the second are looked up again by name, by HostPlayer and by
 * Panel.
 */
using System;
using Dranera.Unity.Common.Core;
using Dranera.Unity.Common.Networking.Rest;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// The game's scenes, built in code with the client's own components: the boot scene, and the
    /// scenes the client loads by name later.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// Not a Scene enum value; it is used only as the name under which the boot scene is
        /// registered and loaded by Start.
        /// </summary>
        public const string Boot = "Boot";

        /// <summary>
        /// Registers every scene and loads the boot scene. A server URL, when given, replaces the
        /// one in the client's app configuration. The Parse and Logmatic stand-ins send to the URLs
        /// of the app configuration.
        /// </summary>
        public static void Start(string serverUrl)
        {
            // With a null URL the server configured in AppConfiguration is kept; the override
            // happens before the boot scene is loaded at the end of this method.
            if (serverUrl != null)
            {
                ConfigurationManager<AppConfiguration>.Configuration.ServerUrl = serverUrl;
            }

            // These are read after the server override, but that override changes only ServerUrl,
            // so these two URLs always come from the configuration.
            ParseClient.ServerUrl = ConfigurationManager<AppConfiguration>.Configuration.ParseServerUrl;
            LogmaticClient.Url = ConfigurationManager<AppConfiguration>.Configuration.LogmaticUrl;

            EngineLoop.RegisterScene(Boot, BuildBoot);
            EngineLoop.RegisterScene(Scene.Start.ToString(), BuildStart);
            EngineLoop.RegisterScene(Scene.Registration.ToString(), BuildRegistration);
            EngineLoop.RegisterScene(Scene.MilitaryBase.ToString(), BuildMilitaryBase);
            // Multiwave, MultiwaveDesert and Ladder all map to BuildBattle, so each of them gets
            // exactly the same objects.
            EngineLoop.RegisterScene(Scene.Multiwave.ToString(), BuildBattle);
            EngineLoop.RegisterScene(Scene.MultiwaveDesert.ToString(), BuildBattle);
            EngineLoop.RegisterScene(Scene.Ladder.ToString(), BuildBattle);
            // Loading comes after every registration, so any scene name asked for later already
            // has its builder.
            EngineLoop.LoadScene(Boot);
        }

        /// <summary>
        /// The boot scene holds the log collector, the REST client, the loading screen, a
        /// notification popup, the game initializer and the splash screen that is given that
        /// initializer.
        /// </summary>
        private static void BuildBoot()
        {
            SceneBuilder.Add<LogCollector>("LogCollector");

            var restClient = SceneBuilder.Add<RestClient>("RestClient");
            // The failure handler shares the RestClient's GameObject, so GetComponent on either
            // one finds the other.
            restClient.gameObject.AddComponent<RestClinetFailureHandler>();

            var loadingScreen = SceneBuilder.Add<LoadingScreen>("LoadingScreen");
            // The loading screen's screen field takes the GameObject of a child UIWidget, not the
            // widget itself.
            loadingScreen.Set("screen", SceneBuilder.Add<UIWidget>("Screen", loadingScreen.transform).gameObject);

            var notification = SceneBuilder.Add<PopupCustomNotification>("NotificationWindow");
            var notificationPanel = SceneBuilder.Add<UIPanel>("Panel", notification.transform);
            var okButton = SceneBuilder.Add<UIEventButton>("OkButton", notificationPanel.transform);
            // This is wired by hand the same way AddPopup wires a popup, and it adds a message
            // label, an OK button with its own label, and a close button.
            notification.Set("popupPanel", notificationPanel)
                .Set("captionLabel", SceneBuilder.Add<UILabel>("Caption", notificationPanel.transform))
                .Set("messageLabel", SceneBuilder.Add<UILabel>("Message", notificationPanel.transform))
                .Set("okButton", okButton)
                .Set("buttonLabel", SceneBuilder.Add<UILabel>("ButtonLabel", okButton.transform))
                .Set("closeButton", SceneBuilder.Add<UIEventButton>("CloseButton", notificationPanel.transform));
            // The panel is hidden only after its children are added; deactivating it also hides
            // all of them.
            notificationPanel.gameObject.SetActive(false);

            var initializer = SceneBuilder.Add<GameInitializer>("GameInitializer");
            // GameContextInitializer is created as a child of the GameInitializer object, not at
            // the scene root.
            SceneBuilder.Add<GameContextInitializer>("GameContextInitializer", initializer.transform);

            var splash = SceneBuilder.Add<StartLoadingScreen>("StartLoadingScreen");
            splash.Set("gameInitializer", initializer)
                .Set("loadingLabel", SceneBuilder.Add<UILabel>("LoadingLabel", splash.transform))
                .Set("splashWidget", SceneBuilder.Add<UIWidget>("Splash", splash.transform))
                .Set("logoWidget", SceneBuilder.Add<UIWidget>("Logo", splash.transform));
        }

        /// <summary>
        /// The start scene holds the launch reason tracker, the start screen controller with its VK
        /// login view as a child, and a popup manager with the confirmation popup.
        /// </summary>
        private static void BuildStart()
        {
            SceneBuilder.Add<LaunchReasonTracker>("LaunchReasonTracker");

            var controller = SceneBuilder.Add<StartScreenControllerVK>("StartScreen");
            var view = SceneBuilder.Add<VKLoginView>("VKLoginView", controller.transform);
            // HostPlayer finds NotNowButton by the GameObject name given here, so renaming it
            // stops the automated "not now" tap.
            view.Set("vkLoginButton", SceneBuilder.Add<UITransparentEventButton>("LoginButton", view.transform))
                .Set("notNowButton", SceneBuilder.Add<UIEventButton>("NotNowButton", view.transform))
                .Set("prizeLabel", SceneBuilder.Add<UILabel>("PrizeLabel", view.transform));
            controller.Set("view", view);
            AddPopupConfirm(SceneBuilder.Add<PopupManager>("Popups").transform);
        }

        private static void BuildRegistration()
        {
            var controller = SceneBuilder.Add<RegistrationController>("Registration");
            var view = SceneBuilder.Add<AuthorizationView>("AuthorizationView", controller.transform);
            // HostPlayer looks up ArmyName and RegisterButton by these names to type the army name
            // and tap, so these names must stay as they are.
            view.Set("armyNameInput", SceneBuilder.Add<UIInput>("ArmyName", view.transform))
                .Set("registrationButton", SceneBuilder.Add<UIEventButton>("RegisterButton", view.transform))
                .Set("warningLabel", SceneBuilder.Add<UILabel>("Warning", view.transform));
            controller.Set("authorizationView", view);
        }

        /// <summary>
        /// The military base: its camera with an anchor for every place, the UI camera, the top
        /// panel, the menu screens (the rooms' screen first), the hints and the common popups.
        /// </summary>
        private static void BuildMilitaryBase()
        {
            var camera = SceneBuilder.Add<Camera>("BaseCamera");
            // One CameraAnchor per MilitaryBaseCameraAnchorId value, named Anchor plus the value,
            // for example AnchorCommandCenter; this is why the CommandCenter anchor that the
            // manager starts from exists.
            foreach (MilitaryBaseCameraAnchorId anchorId in Enum.GetValues(typeof(MilitaryBaseCameraAnchorId)))
            {
                SceneBuilder.Add<CameraAnchor>("Anchor" + anchorId).Set("anchorId", anchorId);
            }

            SceneBuilder.Add<MilitaryBaseCameraManager>("CameraManager")
                .Set("cam", camera)
                .Set("initialAnchorId", MilitaryBaseCameraAnchorId.CommandCenter);
            var commandCenter = SceneBuilder.Add<CommandCenterCameraSettings>("CommandCenterCameraSettings");
            // A bare GameObject with no components, placed under the command center settings and
            // used as its default pivot.
            var pivot = new GameObject("DefaultPivot").transform;
            pivot.parent = commandCenter.transform;
            commandCenter.Set("defaultCameraPivot", pivot);

            var uiCamera = SceneBuilder.Add<MainUICamera>("UICamera");
            uiCamera.gameObject.AddComponent<Camera>();
            // MainUICamera, a Camera and a UICamera all share one GameObject, and mainCamera
            // points at that UICamera.
            uiCamera.Set("mainCamera", uiCamera.gameObject.AddComponent<UICamera>());

            var topPanel = SceneBuilder.Add<TopPanelViewPresenter>("TopPanel");
            topPanel.gameObject.AddComponent<UIPanel>();
            var view = SceneBuilder.Add<TopPanelView>("TopPanelView", topPanel.transform);
            // Each label's GameObject is named after the field it fills, for example goldLabel;
            // the buttons below follow the same scheme.
            foreach (var label in new[] { "goldLabel", "cashLabel", "skillPointsLabel", "armyNameLabel", "ratingLabel" })
            {
                view.Set(label, SceneBuilder.Add<UILabel>(label, view.transform));
            }

            foreach (var button in new[] { "goldButton", "cashButton", "skillPointsButton", "settingsButton", "shopButton", "playerInfoButton" })
            {
                view.Set(button, SceneBuilder.Add<UIEventButton>(button, view.transform));
            }

            view.Set("rankIcon", SceneBuilder.Add<UISprite>("rankIcon", view.transform));
            topPanel.Set("topPanelView", view);
            // TopPanelPresenter sits on the TopPanel object itself and points back at the
            // TopPanelViewPresenter on that object.
            topPanel.gameObject.AddComponent<TopPanelPresenter>().Set("panelPresenter", topPanel);

            var screens = SceneBuilder.Add<MenuScreensController>("Screens");
            var roomScreen = SceneBuilder.Add<RoomScreen>("RoomScreen", screens.transform);
            // Both screens start inactive; the controller is given RoomScreen as its startScreen.
            roomScreen.gameObject.SetActive(false);
            SceneBuilder.Add<CampaignScreen>("CampaignScreen", screens.transform).gameObject.SetActive(false);
            screens.Set("startScreen", roomScreen);

            var hints = SceneBuilder.Add<UIHintController>("Hints");
            hints.Set("hintLabel", SceneBuilder.Add<UILabel>("HintLabel", hints.transform));

            var popups = SceneBuilder.Add<PopupManager>("Popups");
            AddPopup<PopupSettings>("PopupSettings", popups.transform);
            AddPopupConfirm(popups.transform);
            var buyResource = AddPopup<PopupBuyResource>("PopupBuyResource", popups.transform);
            // Panel(buyResource) is the Panel that AddPopup created, so these parts land inside
            // the popup's hidden panel.
            buyResource.Set("messageLabel", SceneBuilder.Add<UILabel>("Message", Panel(buyResource)))
                .Set("resourceIcon", SceneBuilder.Add<UISprite>("Icon", Panel(buyResource)))
                .Set("acceptButton", SceneBuilder.Add<UIEventButton>("AcceptButton", Panel(buyResource)));
            var enterShop = AddPopup<PopupEnterShop>("PopupEnterShop", popups.transform);
            enterShop.Set("messageLabel", SceneBuilder.Add<UILabel>("Message", Panel(enterShop)))
                .Set("enterShopButton", SceneBuilder.Add<UIEventButton>("EnterShopButton", Panel(enterShop)));
            var networks = AddPopup<PopupSocialNetworksSelection>("PopupSocialNetworksSelection", popups.transform);
            // The network button is an inactive template with a Name label. It is a child of the
            // popup rather than of its panel, and it is passed as networkButtonPrefab next to the
            // grid.
            var networkButton = SceneBuilder.Add<UIEventButton>("NetworkButton", networks.transform);
            SceneBuilder.Add<UILabel>("Name", networkButton.transform);
            networkButton.gameObject.SetActive(false);
            networks.Set("grid", SceneBuilder.Add<UIGrid>("Networks", Panel(networks)))
                .Set("networkButtonPrefab", networkButton);
        }

        /// <summary>
        /// A popup whose panel, caption and close button are its hidden child "Panel" and that
        /// panel's children.
        /// </summary>
        private static T AddPopup<T>(string name, Transform parent) where T : Popup
        {
            var popup = SceneBuilder.Add<T>(name, parent);
            // The panel must be the popup's first child, because Panel() takes child 0.
            var panel = SceneBuilder.Add<UIPanel>("Panel", popup.transform);
            popup.Set("popupPanel", panel)
                .Set("captionLabel", SceneBuilder.Add<UILabel>("Caption", panel.transform))
                .Set("closeButton", SceneBuilder.Add<UIEventButton>("CloseButton", panel.transform));
            // Hidden only after the caption and close button are added, so the whole popup content
            // starts inactive.
            panel.gameObject.SetActive(false);
            return popup;
        }

        private static Transform Panel(Popup popup)
        {
            // Child 0 is the Panel only because AddPopup adds it before any other child; adding a
            // child to a popup earlier would make this return a different object.
            return popup.transform.GetChild(0);
        }

        private static void AddPopupConfirm(Transform parent)
        {
            var confirm = AddPopup<PopupConfirm>("PopupConfirm", parent);
            // Each of textLabel, yesButtonLabel and noButtonLabel gets a UILabel named after its
            // field.
            foreach (var label in new[] { "textLabel", "yesButtonLabel", "noButtonLabel" })
            {
                confirm.Set(label, SceneBuilder.Add<UILabel>(label, Panel(confirm)));
            }

            confirm.Set("icon", SceneBuilder.Add<UISprite>("Icon", Panel(confirm)))
                .Set("yesButton", SceneBuilder.Add<UIEventButton>("YesButton", Panel(confirm)))
                .Set("noButton", SceneBuilder.Add<UIEventButton>("NoButton", Panel(confirm)));
        }

        /// <summary>
        /// A battle scene: the grid and the visualizer, the camera, the confirmation popup, and the
        /// three menu screens of a battle (preparation, playback first, end) with their presenters.
        /// The playback and end presenters live on objects of their own, so they wake with the scene
        /// while their screens are hidden; the preparation presenter wakes with its screen, as a
        /// battle played back has none.
        /// </summary>
        private static void BuildBattle()
        {
            SceneBuilder.Add<Grid>("Grid");
            SceneBuilder.Add<BattleVisualizer>("BattleVisualizer");
            // Its startScreen is set below to the playback screen returned by
            // BuildMainBattleScreen.
            var screens = SceneBuilder.Add<MenuScreensController>("MenuScreens");
            var popups = SceneBuilder.Add<PopupManager>("Popups");
            AddPopupConfirm(popups.transform);
            AddPopupRepairSkill(popups.transform);
            var hints = SceneBuilder.Add<UIHintController>("Hints");
            hints.Set("hintLabel", SceneBuilder.Add<UILabel>("HintLabel", hints.transform));

            var camera = SceneBuilder.Add<Camera>("BattleCamera");
            // BattleInitialState is a root node with no parent; the manual rotation controller and
            // the camera tween both use it as their pivot.
            var pivot = Node("BattleInitialState", null);
            SceneBuilder.Add<BattleCameraManager>("BattleCameraManager")
                .Set("manualController", SceneBuilder.Add<CameraRotationController>("ManualController", camera.transform).Set("cameraTransform", camera.transform).Set("rotationPivot", pivot))
                .Set("cameraShaker", camera.gameObject.AddComponent<Shaker>());
            SceneBuilder.Add<BattleCameraTweenTransform>("BattleCameraTween").Set("cameraTransform", camera.transform).Set("battleInitialStatePivot", pivot);

            // Only the playback screen is returned and made startScreen; the preparation and end
            // screens are built hidden.
            BuildSetupBattleScreen();
            screens.Set("startScreen", BuildMainBattleScreen());
            BuildEndBattleScreen();
            Hide(SceneBuilder.Add<TauntScreen>("TauntScreen"));
        }

        /// <summary>
        /// The preparation screen with a button for each preparation mode, the modes themselves (hidden until
        /// switched on; the tutorial finds the resurrection mode by its tag) and the highlight that the resurrection
        /// mode copies onto each dead soldier's cell.
        /// </summary>
        private static void BuildSetupBattleScreen()
        {
            var modes = SceneBuilder.Add<BattlePreparationModesManager>("BattlePreparationModes");
            // The highlight is built at the scene root, not under the modes, hidden, and then
            // handed to the resurrection mode as highlightPrefab.
            var highlight = SceneBuilder.Add<ReanimationHighlight>("ReanimationHighlight");
            highlight.Set("button", Button("ReanimateButton", highlight)).Set("soldierPivot", Node("SoldierPivot", highlight));
            Hide(highlight);
            // The healing and air strike modes get no fields set; they are only created under the
            // manager and hidden.
            Hide(SceneBuilder.Add<HealingMode>("HealingMode", modes.transform));
            var reanimation = SceneBuilder.Add<ReanimationMode>("ReanimationMode", modes.transform).Set("highlightPrefab", highlight);
            // The tag is the string of GameObjectTagName.ReanimationMode.
            reanimation.gameObject.tag = GameObjectTagName.ReanimationMode.ToString();
            Hide(reanimation);
            Hide(SceneBuilder.Add<AirStrikeMode>("AirStrikeMode", modes.transform));
            SceneBuilder.Add<SoldierSelector>("SoldierSelector");
            var screen = SceneBuilder.Add<SetupBattleMenuScreen>("SetupBattleMenuScreen");
            var view = SceneBuilder.Add<SetupBattleView>("SetupBattleView", screen.transform);
            var progress = SceneBuilder.Add<ProgressMultiwaveView>("Progress", view.transform);
            // An empty waveMarks array, so the progress view has no wave sprites to mark.
            progress.Set("waveMarks", new UISprite[0]).Set("waveLabel", Label("Wave", progress));
            // FriendsHelp is a bare node; only the button under it is a field of the view.
            var friendsHelp = Node("FriendsHelp", view);
            var modeButtons = SceneBuilder.Add<UITable>("Modes", view.transform);
            // One SetupBattleButtonView per mode under the Modes table, named after the mode; for
            // example Healing, with a child named HealingButton.
            foreach (var mode in new[] { BattlePreparationMode.Healing, BattlePreparationMode.Resurrection, BattlePreparationMode.AirStrike })
            {
                var button = SceneBuilder.Add<SetupBattleButtonView>(mode.ToString(), modeButtons.transform);
                // textLable and valueLable must equal the field names of SetupBattleButtonView,
                // spelling included, because Set receives them as plain strings.
                button.Set("buttonType", mode).Set("eventButton", Button(mode + "Button", button)).Set("textLable", Label("Text", button)).Set("valueLable", Label("Value", button))
                    .Set("highlightSprite", SceneBuilder.Add<UISprite>("Highlight", button.transform)).Set("background", SceneBuilder.Add<UISprite>("Background", button.transform))
                    .Set("refillIcon", SceneBuilder.Add<UISprite>("RefillIcon", button.transform));
            }

            view.Set("backButton", Button("BackButton", view))
                .Set("buttonsTable", modeButtons)
                .Set("fightButton", Button("FightButton", view))
                .Set("hudShifter", SceneBuilder.Add<SlidingObject>("Hud", view.transform))
                .Set("inputBlockCollider", SceneBuilder.Add<BoxCollider>("InputBlock", view.transform))
                .Set("preparationModeTitle", Label("ModeTitle", view))
                .Set("progressMultiwaveView", progress)
                .Set("timerLabel", Label("Timer", view))
                .Set("friendsHelpButton", Button("FriendsHelpButton", friendsHelp));
            // The presenter is a child of the screen and is given the view; the screen is given
            // the presenter, and only then is the whole screen hidden.
            var presenter = SceneBuilder.Add<SetupBattlePresenter>("SetupBattlePresenter", screen.transform).Set("view", view);
            Hide(screen.Set("setupBattlePresenter", presenter));
        }

        private static MainBattleMenuScreen BuildMainBattleScreen()
        {
            var screen = SceneBuilder.Add<MainBattleMenuScreen>("MainBattleMenuScreen");
            var view = SceneBuilder.Add<BattleView>("BattleView", screen.transform);
            // The speed-up button uses the transparent button type, like the VK login button.
            view.Set("speedUpButton", SceneBuilder.Add<UITransparentEventButton>("SpeedUpButton", view.transform))
                .Set("speedUpValueLabel", Label("SpeedUp", view))
                .Set("attackerHealthBar", HealthBar("AttackerHealthBar", view))
                .Set("defenderHealthBar", HealthBar("DefenderHealthBar", view));
            var presenter = SceneBuilder.Add<BattlePresenter>("BattlePresenter").Set("view", view);
            Hide(screen.Set("battlePresenter", presenter));
            // Returned so that BuildBattle can set it as the controller's startScreen.
            return screen;
        }

        private static void BuildEndBattleScreen()
        {
            var screen = SceneBuilder.Add<EndBattleMenuScreen>("EndBattleMenuScreen");
            // VIPBattleRewardChecker sits on the screen's own object, so it is inactive whenever
            // the screen is hidden.
            screen.gameObject.AddComponent<VIPBattleRewardChecker>();

            var result = SceneBuilder.Add<BattleResultView>("BattleResult", screen.transform);
            result.Set("resultLabel", Label("Result", result));

            var rewardView = SceneBuilder.Add<EndBattleRewardView>("Reward", screen.transform);
            var reward = SceneBuilder.Add<RewardView>("RewardFigures", rewardView.transform);
            reward.Set("goldLabel", Label("Gold", reward)).Set("cashLabel", Label("Cash", reward)).Set("skillPointsLabel", Label("SkillPoints", reward))
                .Set("soldierExperienceLabel", Label("SoldierExperience", reward)).Set("ratingLabel", Label("Rating", reward));
            rewardView.Set("rewardView", reward)
                .Set("skipViewButton", SceneBuilder.Add<UITransparentEventButton>("SkipButton", rewardView.transform))
                .Set("staticParts", Node("StaticParts", rewardView).gameObject)
                .Set("statsRewardPivot", Node("StatsRewardPivot", rewardView).gameObject);

            var stats = SceneBuilder.Add<BattleSoldiersStatsView>("SoldiersStats", screen.transform);
            // One soldier button per arena slot, the count being Constants.DefaultArenaDepth; each
            // button gets a child UILabel named Label, and both arrays stay the same length.
            var soldierButtons = new UIEventButton[Dranera.PocketTroopers.Common.Constants.DefaultArenaDepth];
            var soldierLabels = new UILabel[soldierButtons.Length];
            for (int i = 0; i < soldierButtons.Length; i++)
            {
                soldierButtons[i] = Button("Soldier" + i, stats);
                soldierLabels[i] = Label("Label", soldierButtons[i]);
            }

            var replayButton = Button("ReplayButton", stats);
            stats.Set("homeButton", Button("HomeButton", stats)).Set("replayButton", replayButton).Set("replayButtonLabel", Label("Label", replayButton))
                .Set("soldierButtons", soldierButtons).Set("soldierLabels", soldierLabels);
            // The replay button starts inactive, with its label already wired.
            replayButton.gameObject.SetActive(false);

            var details = SceneBuilder.Add<BattleSoldierDetailsView>("SoldierDetails", screen.transform);
            details.Set("backButton", Button("BackButton", details)).Set("healButton", Button("HealButton", details)).Set("repairSkillButton", Button("RepairSkillButton", details))
                .Set("nameLabel", Label("Name", details)).Set("rewardLabel", Label("Reward", details)).Set("woundLabel", Label("Wound", details));

            var shifter = SceneBuilder.Add<EndBattleDynamicViewShifter>("ViewShifter", screen.transform);
            // The shifter is given the stats view's transform and two bare pivots, Up and Down.
            shifter.Set("view", stats.transform).Set("upPivot", Node("Up", shifter)).Set("downPivot", Node("Down", shifter));
            var switcher = SceneBuilder.Add<ResultBattleSoldierSwitcher>("SoldierSwitcher", screen.transform);
            switcher.Set("forwardButton", Button("Forward", switcher)).Set("backwardButton", Button("Backward", switcher));
            var dimming = SceneBuilder.Add<UISprite>("Dimming", screen.transform);
            dimming.gameObject.SetActive(false);

            var presenter = SceneBuilder.Add<EndBattlePresenter>("EndBattlePresenter");
            // The presenter is given every part of the end screen; all of them are children of the
            // screen except the presenter itself.
            presenter.Set("battleResultView", result).Set("rewardView", rewardView).Set("battleSoldierStatsView", stats).Set("battleSoldierDetailsView", details)
                .Set("viewShifter", shifter).Set("soldiersSwitcher", switcher).Set("dimmingSprite", dimming);
            Hide(screen.Set("endBattlePresenter", presenter));
        }

        /// <summary>
        /// The skill repair popup: the end screen's repair is offered through the confirmation popup, and this
        /// one tells when it closes.
        /// </summary>
        private static void AddPopupRepairSkill(Transform parent)
        {
            // The repair view and its presenter both sit inside the popup's Panel, so they are
            // hidden and shown together with it.
            var popup = AddPopup<PopupRepairSkill>("PopupRepairSkill", parent);
            var view = SceneBuilder.Add<SkillRepairView>("SkillRepairView", Panel(popup));
            foreach (var button in new[] { "masterRepairButton", "selfRepairButton", "greySelfRepairButton", "adsRepairButton" })
            {
                // Four buttons, each named after the field it fills.
                view.Set(button, Button(button, view));
            }

            popup.Set("presenter", SceneBuilder.Add<SkillRepairPresenter>("SkillRepairPresenter", Panel(popup)).Set("view", view));
        }

        private static BattleHealthBarView HealthBar(string name, Component parent)
        {
            var bar = SceneBuilder.Add<BattleHealthBarView>(name, parent.transform);
            // Set returns its target, so the result of this chain is the bar itself.
            return bar.Set("healthBar", SceneBuilder.Add<UISlider>("Bar", bar.transform)).Set("armyNameLabel", Label("ArmyName", bar));
        }

        private static Transform Node(string name, Component parent)
        {
            var node = new GameObject(name).transform;
            // A null parent leaves the node at the scene root, which is how BattleInitialState is
            // placed.
            node.parent = parent != null ? parent.transform : null;
            return node;
        }

        private static UILabel Label(string name, Component parent)
        {
            return SceneBuilder.Add<UILabel>(name, parent.transform);
        }

        private static UIEventButton Button(string name, Component parent)
        {
            return SceneBuilder.Add<UIEventButton>(name, parent.transform);
        }

        /// <summary>
        /// A menu screen starts hidden, and the screens controller shows it; so do the preparation modes, which their
        /// manager switches on, and the highlight that the resurrection mode copies.
        /// </summary>
        private static void Hide(Component screen)
        {
            // Deactivating the object also keeps all its children and their components inactive
            // until it is shown again.
            screen.gameObject.SetActive(false);
        }
    }
}
