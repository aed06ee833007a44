using Dranera.PocketTroopers.Networking.Rest;
using Dranera.Unity.Common.Core;
using Dranera.Unity.Common.Networking.Rest;
using UnityEngine;

/// <summary>
/// The boot scene's part that creates the game (GameContext.Game) from the app configuration: the
/// server's address, the rest client and the handlers of failed operations and new offers.
/// </summary>
public class GameContextInitializer : MonoBehaviour, IGameInitComponent
{
    public bool IsInitialized { get; private set; }

    public void Initialize()
    {
        var appConfiguration = ConfigurationManager<AppConfiguration>.Configuration;
        Logger.ClientVersion = appConfiguration.Version;
        Game.ServerUrl = appConfiguration.ServerUrl;

        var operationsFailureHandler = new OperationsFailureHandler();
        ConnectionIssueNotificationController.Instance.SetConnectionIssueProcessor(operationsFailureHandler);

        GameContext.Game = new Game(PersistentGenericSingleton<RestClient>.Instance, operationsFailureHandler, new OffersSynchronizationHandler());
        Logger.Log(string.Format("Game created. Version: {0}; server: {1}", appConfiguration.Version, Game.ServerUrl), LogTag.Ungrouped);

        IsInitialized = true;
    }
}
