using System;
using Dranera.PocketTroopers.Networking.Rest;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// The running game: the REST components that talk to the server, the player and the models
/// around it, and where the player is (CurrentLocation, shown by a scene). It starts signed out,
/// in an UnauthorizedLocation.
/// </summary>
public class Game
{
    public Game(IRestClient restClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler)
    {
        ComponentContainer = CreateComponents(restClient, operationsFailureHandler, offersSynchronizationHandler);
        GameConfigurationStorage = new GameConfigurationStorage();
        MissionStorageContainer = new MissionStorageContainer();

        Player = new Player(this);
        AuthorizationController = new AuthorizationController(
            this,
            ComponentContainer.GetComponent<DeviceAuthorizationComponent>(),
            PersistentGenericSingleton<VKManager>.Instance);
        AuthorizationController.LoginSucceeded += AuthorizationController_LoginSucceeded;

        Shop = new Shop(Player, ComponentContainer.GetComponent<IShopComponent>(), AuthorizationController);
        ChestRewards = new ChestRewards(Player);
        Arena = new Arena(this, Player, ComponentContainer.GetComponent<IArenaComponent>());
        BattleHistory = new BattleHistory(this, Player, ComponentContainer.GetComponent<IBattlesHistoryComponent>());
        VkPlayersStatsStorage = new VKPlayersStatsStorage(Player, ComponentContainer.GetComponent<VkSocialConnectionComponent>(), AuthorizationController);

        CurrentLocation = new UnauthorizedLocation(this);
    }

    /// <summary>
    /// Raised once the client can send requests to the server.
    /// </summary>
    public event Action CommunicationInitialized;

    /// <summary>
    /// Raised after the player's profile is taken from a login.
    /// </summary>
    public event Action ProfileUpdated;

    /// <summary>
    /// The game server's address, from the app configuration. Every REST component puts it before
    /// its paths.
    /// </summary>
    public static string ServerUrl { get; set; }

    public ComponentContainer ComponentContainer { get; private set; }

    public GameConfigurationStorage GameConfigurationStorage { get; private set; }

    public MissionStorageContainer MissionStorageContainer { get; private set; }

    public Player Player { get; private set; }

    public AuthorizationController AuthorizationController { get; private set; }

    public Shop Shop { get; private set; }

    public ChestRewards ChestRewards { get; private set; }

    public Arena Arena { get; private set; }

    public BattleHistory BattleHistory { get; private set; }

    public VKPlayersStatsStorage VkPlayersStatsStorage { get; private set; }

    /// <summary>
    /// The device's id at the push notification service, once it is registered there.
    /// </summary>
    public string PushwooshId { get; set; }

    /// <summary>
    /// Where the player is: an UnauthorizedLocation, a MilitaryBaseLocation or a BattleLocation.
    /// </summary>
    public object CurrentLocation { get; private set; }

    /// <summary>
    /// Makes sure the rest client runs with its lost-connection handler, then raises
    /// CommunicationInitialized.
    /// </summary>
    public void InitializeCommunicationWithServer()
    {
        var restClient = PersistentGenericSingleton<RestClient>.Instance;
        if (restClient.GetComponent<IRestClientFailureHandler>() == null)
        {
            restClient.gameObject.AddComponent<RestClinetFailureHandler>();
        }

        Logger.Log(string.Format("Communication with the server at {0} is initialized.", ServerUrl), LogTag.NETWORKING);

        var handler = CommunicationInitialized;
        if (handler != null)
        {
            handler();
        }
    }

    /// <summary>
    /// Moves the player to the location and loads the scene that shows it.
    /// </summary>
    public void ChangeLocation(object location, Scene scene, bool showLoadingScreen = true)
    {
        CurrentLocation = location;
        if (showLoadingScreen)
        {
            PersistentGenericSingleton<LoadingScreen>.Instance.Show();
        }

        SceneLoadingController.Instance.LoadScene(scene);
    }

    /// <summary>
    /// Takes the player's state from the server again, by signing in again.
    /// </summary>
    public void RefreshState()
    {
        AuthorizationController.Relogin();
    }

    private static ComponentContainer CreateComponents(IRestClient restClient, IPocketTroopsOperationsFailureHandler failureHandler, IOffersSynchronizationHandler offersHandler)
    {
        var components = new ComponentContainer();
        components.AddComponent(new DeviceAuthorizationComponent(restClient, failureHandler));
        components.AddComponent(new VkAuthorizationComponent(restClient, failureHandler, offersHandler));
        components.AddComponent(new FacebookAuthorizationComponent(restClient, failureHandler, offersHandler));
        components.AddComponent(new GameCenterAuthorizationComponent(restClient, failureHandler, offersHandler));
        components.AddComponent(new GooglePlayAuthorizationComponent(restClient, failureHandler, offersHandler));
        components.AddComponent(new PlayerComponent(restClient, failureHandler, offersHandler));
        components.AddComponent(new ArmyComponent(restClient, failureHandler, offersHandler));
        components.AddComponent(new SoldierComponent(restClient, failureHandler, offersHandler));
        components.AddComponent(new RecruitmentFieldComponent(restClient, failureHandler, offersHandler));
        components.AddComponent(new MilitaryBaseComponent(restClient, failureHandler, offersHandler));
        components.AddComponent(new ShopComponent(restClient, failureHandler, offersHandler));
        components.AddComponent(new ChestComponent(restClient, failureHandler, offersHandler));
        components.AddComponent(new AdWatchingRewardComponent(restClient, failureHandler, offersHandler));
        components.AddComponent(new ArenaComponent(restClient, failureHandler, offersHandler));
        components.AddComponent(new BattlePreparationComponent(restClient, failureHandler, offersHandler));
        components.AddComponent(new BattlesHistoryComponent(restClient, failureHandler, offersHandler));
        components.AddComponent(new CampaignComponent(restClient, failureHandler, offersHandler));
        components.AddComponent(new FarmComponent(restClient, failureHandler, offersHandler));
        components.AddComponent(new DailyBossComponent(restClient, failureHandler, offersHandler));
        components.AddComponent(new BossComponent(restClient, failureHandler, offersHandler));
        components.AddComponent(new LadderComponent(restClient, failureHandler, offersHandler));
        components.AddComponent(new VipCampaignComponent(restClient, failureHandler, offersHandler));
        components.AddComponent(new VipMissionsComponent(restClient, failureHandler, offersHandler));
        components.AddComponent(new VkSocialConnectionComponent(restClient, failureHandler, offersHandler));
        components.AddComponent(new FacebookSocialConnectionComponent(restClient, failureHandler, offersHandler));
        components.AddComponent(new GameCenterSocialConnectionComponent(restClient, failureHandler, offersHandler));
        return components;
    }

    private void AuthorizationController_LoginSucceeded(LoginSucceededEventArgs e)
    {
        var handler = ProfileUpdated;
        if (handler != null)
        {
            handler();
        }
    }
}
