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

        private static void BuildMilitaryBase()
        {
        }
    }
}
