using System.Collections.Generic;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Base of the components that start one kind of mission. Each kind continues its battle at its
/// own URL; leaving works the same for every kind, since a player fights one battle at a time.
/// </summary>
public abstract class MissionComponent : RestComponent, IMissionComponent
{
    protected MissionComponent(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler)
        : base(webClient, operationsFailureHandler)
    {
        OffersSynchronizationHandler = offersSynchronizationHandler;
    }

    protected IPocketTroopsOperationsFailureHandler PocketTroopsOperationsFailureHandler
    {
        get { return (IPocketTroopsOperationsFailureHandler)OperationsFailureHandler; }
    }

    protected IOffersSynchronizationHandler OffersSynchronizationHandler { get; private set; }

    public abstract ContinueBattleOperation ContinueMission(IEnumerable<KeyValuePair<SoldierIdentity, SoldierIdentity>> defaultTargets);

    public IAsyncOperation<PlayerEventArgs> LeaveMission()
    {
        Logger.Log("Create LEAVE BATTLE operation", "NETWORKING");
        var url = Game.ServerUrl + "/api/battles/leave";
        return new LeaveBattleOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, url);
    }
}
