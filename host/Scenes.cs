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
        public const string Boot = "Boot";

        /// <summary>
        /// Registers every scene and loads the boot scene. A server URL, when given, replaces the
        /// one in the client's app configuration. The Parse and Logmatic stand-ins send to the URLs
        /// of the app configuration.
        /// </summary>
        public static void Start(string serverUrl)
        {
            if (serverUrl != null)
            {
                ConfigurationManager<AppConfiguration>.Configuration.ServerUrl = serverUrl;
            }

            ParseClient.ServerUrl = ConfigurationManager<AppConfiguration>.Configuration.ParseServerUrl;
            LogmaticClient.Url = ConfigurationManager<AppConfiguration>.Configuration.LogmaticUrl;

            EngineLoop.RegisterScene(Boot, BuildBoot);
            EngineLoop.RegisterScene(Scene.Start.ToString(), BuildStart);
            EngineLoop.RegisterScene(Scene.Registration.ToString(), BuildRegistration);
            EngineLoop.RegisterScene(Scene.MilitaryBase.ToString(), BuildMilitaryBase);
            EngineLoop.RegisterScene(Scene.Multiwave.ToString(), BuildBattle);
            EngineLoop.RegisterScene(Scene.MultiwaveDesert.ToString(), BuildBattle);
            EngineLoop.RegisterScene(Scene.Ladder.ToString(), BuildBattle);
            EngineLoop.LoadScene(Boot);
        }

        private static void BuildBoot()
        {
            SceneBuilder.Add<LogCollector>("LogCollector");

            var restClient = SceneBuilder.Add<RestClient>("RestClient");
            restClient.gameObject.AddComponent<RestClinetFailureHandler>();

            var loadingScreen = SceneBuilder.Add<LoadingScreen>("LoadingScreen");
            loadingScreen.Set("screen", SceneBuilder.Add<UIWidget>("Screen", loadingScreen.transform).gameObject);

            var notification = SceneBuilder.Add<CustomNotificationWindow>("NotificationWindow");
            var notificationPanel = SceneBuilder.Add<UIPanel>("Panel", notification.transform);
            var okButton = SceneBuilder.Add<UIEventButton>("OkButton", notificationPanel.transform);
            notification.Set("popupPanel", notificationPanel)
                .Set("captionLabel", SceneBuilder.Add<UILabel>("Caption", notificationPanel.transform))
                .Set("messageLabel", SceneBuilder.Add<UILabel>("Message", notificationPanel.transform))
                .Set("okButton", okButton)
                .Set("buttonLabel", SceneBuilder.Add<UILabel>("ButtonLabel", okButton.transform));
            notificationPanel.gameObject.SetActive(false);

            var initializer = SceneBuilder.Add<GameInitializer>("GameInitializer");
            SceneBuilder.Add<GameContextInitializer>("GameContextInitializer", initializer.transform);

            var splash = SceneBuilder.Add<StartLoadingScreen>("StartLoadingScreen");
            splash.Set("gameInitializer", initializer)
                .Set("loadingLabel", SceneBuilder.Add<UILabel>("LoadingLabel", splash.transform))
                .Set("splashWidget", SceneBuilder.Add<UIWidget>("Splash", splash.transform))
                .Set("logoWidget", SceneBuilder.Add<UIWidget>("Logo", splash.transform));
        }

        private static void BuildStart()
        {
            SceneBuilder.Add<LaunchReasonTracker>("LaunchReasonTracker");

            var controller = SceneBuilder.Add<StartScreenControllerVK>("StartScreen");
            var view = SceneBuilder.Add<VKLoginView>("VKLoginView", controller.transform);
            view.Set("vkLoginButton", SceneBuilder.Add<UITransparentEventButton>("LoginButton", view.transform))
                .Set("notNowButton", SceneBuilder.Add<UIEventButton>("NotNowButton", view.transform))
                .Set("prizeLabel", SceneBuilder.Add<UILabel>("PrizeLabel", view.transform));
            controller.Set("view", view);
        }

        private static void BuildRegistration()
        {
            var controller = SceneBuilder.Add<RegistrationController>("Registration");
            var view = SceneBuilder.Add<AuthorizationView>("AuthorizationView", controller.transform);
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
            foreach (MilitaryBaseCameraAnchorId anchorId in Enum.GetValues(typeof(MilitaryBaseCameraAnchorId)))
            {
                SceneBuilder.Add<CameraAnchor>("Anchor" + anchorId).Set("anchorId", anchorId);
            }

            SceneBuilder.Add<MilitaryBaseCameraManager>("CameraManager")
                .Set("cam", camera)
                .Set("initialAnchorId", MilitaryBaseCameraAnchorId.CommandCenter);
            var commandCenter = SceneBuilder.Add<CommandCenterCameraSettings>("CommandCenterCameraSettings");
            var pivot = new GameObject("DefaultPivot").transform;
            pivot.parent = commandCenter.transform;
            commandCenter.Set("defaultCameraPivot", pivot);

            var uiCamera = SceneBuilder.Add<MainUICamera>("UICamera");
            uiCamera.gameObject.AddComponent<Camera>();
            uiCamera.Set("mainCamera", uiCamera.gameObject.AddComponent<UICamera>());

            var topPanel = SceneBuilder.Add<TopPanelViewPresenter>("TopPanel");
            topPanel.gameObject.AddComponent<UIPanel>();
            var view = SceneBuilder.Add<TopPanelView>("TopPanelView", topPanel.transform);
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
            topPanel.gameObject.AddComponent<TopPanelPresenter>().Set("panelPresenter", topPanel);

            var screens = SceneBuilder.Add<MenuScreensController>("Screens");
            var roomScreen = SceneBuilder.Add<RoomScreen>("RoomScreen", screens.transform);
            roomScreen.gameObject.SetActive(false);
            SceneBuilder.Add<CampaignScreen>("CampaignScreen", screens.transform).gameObject.SetActive(false);
            screens.Set("startScreen", roomScreen);

            var hints = SceneBuilder.Add<UIHintController>("Hints");
            hints.Set("hintLabel", SceneBuilder.Add<UILabel>("HintLabel", hints.transform));

            var popups = SceneBuilder.Add<PopupManager>("Popups");
            AddPopup<PopupSettings>("PopupSettings", popups.transform);
            var confirm = AddPopup<PopupConfirm>("PopupConfirm", popups.transform);
            foreach (var label in new[] { "textLabel", "yesButtonLabel", "noButtonLabel" })
            {
                confirm.Set(label, SceneBuilder.Add<UILabel>(label, Panel(confirm)));
            }

            confirm.Set("icon", SceneBuilder.Add<UISprite>("Icon", Panel(confirm)))
                .Set("yesButton", SceneBuilder.Add<UIEventButton>("YesButton", Panel(confirm)))
                .Set("noButton", SceneBuilder.Add<UIEventButton>("NoButton", Panel(confirm)));
            var buyResource = AddPopup<PopupBuyResource>("PopupBuyResource", popups.transform);
            buyResource.Set("messageLabel", SceneBuilder.Add<UILabel>("Message", Panel(buyResource)))
                .Set("resourceIcon", SceneBuilder.Add<UISprite>("Icon", Panel(buyResource)))
                .Set("acceptButton", SceneBuilder.Add<UIEventButton>("AcceptButton", Panel(buyResource)));
            var enterShop = AddPopup<PopupEnterShop>("PopupEnterShop", popups.transform);
            enterShop.Set("messageLabel", SceneBuilder.Add<UILabel>("Message", Panel(enterShop)))
                .Set("enterShopButton", SceneBuilder.Add<UIEventButton>("EnterShopButton", Panel(enterShop)));
            var networks = AddPopup<PopupSocialNetworksSelection>("PopupSocialNetworksSelection", popups.transform);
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
            var panel = SceneBuilder.Add<UIPanel>("Panel", popup.transform);
            popup.Set("popupPanel", panel)
                .Set("captionLabel", SceneBuilder.Add<UILabel>("Caption", panel.transform))
                .Set("closeButton", SceneBuilder.Add<UIEventButton>("CloseButton", panel.transform));
            panel.gameObject.SetActive(false);
            return popup;
        }

        private static Transform Panel(Popup popup)
        {
            return popup.transform.GetChild(0);
        }

        /// <summary>
        /// The battle scenes: the grid the soldiers stand on and the visualizer that plays the battle.
        /// </summary>
        private static void BuildBattle()
        {
            SceneBuilder.Add<BattleVisualizer>("BattleVisualizer", SceneBuilder.Add<Grid>("Grid").transform);
        }
    }
}
