/*
 * Builds the REST operations for the social endpoints of the game server. Each public method logs
 * its request, forms the URL from the current server URL and returns a new operation that shares
 * the component's web client, failure handler and offers handler. The methods do not send the
 * operation: callers subscribe to Succeeded and Failed and then call Send. Each subclass supplies
 * the group reward request, and JoinGroup goes through it.
 */
using System.Collections.Generic;
using Dranera.PocketTroopers;
using Dranera.PocketTroopers.Common.Utils;
using Dranera.Unity.Common.Core;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Base of the per-network social components: friends' stats, armies and soldier help, and the
/// group join reward, which each network requests through its own endpoint.
/// </summary>
public abstract class SocialConnectionComponent : RestComponent, ISocialConnectionComponent
{
    protected SocialConnectionComponent(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler)
        : base(webClient, operationsFailureHandler)
    {
        AssertUtils.NotNull(offersSynchronizationHandler, "offersSynchronizationHandler");
        OffersSynchronizationHandler = offersSynchronizationHandler;
    }

    protected IPocketTroopsOperationsFailureHandler PocketTroopsOperationsFailureHandler
    {
        // Gives back the failure handler as the game-specific type the constructor received, so
        // the operations get the narrower interface.
        get { return (IPocketTroopsOperationsFailureHandler)OperationsFailureHandler; }
    }

    protected IOffersSynchronizationHandler OffersSynchronizationHandler { get; private set; }

    protected Game Game
    {
        // Read on every call, so each URL is built from the server URL current at that moment.
        get { return GameContext.Game; }
    }

    public abstract IAsyncOperation<JoinGroupEventArgs> GetJoinGroupReward(string groupId);

    public IAsyncOperation<FriendsStatsReceivedEventArgs> GetFriendsStats()
    {
        Logger.Log("Create GET FRIENDS STATS operation.", LogTag.NETWORKING);
        var url = Game.ServerUrl + "/api/social/friends/stats";
        return new GetFriendsStatsOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, url);
    }

    public IAsyncOperation<FriendSoldiersData> GetFriendArmy(string friendId)
    {
        Logger.Log(string.Format("Create GET FRIEND ARMY operation. Friend id: {0}", friendId), LogTag.NETWORKING);
        // For friend id "42" this gives the server URL followed by "/api/social/friends/42/army".
        var url = string.Format(Game.ServerUrl + "/api/social/friends/{0}/army", friendId);
        return new GetFriendArmyOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, url);
    }

    public IAsyncOperation<FriendsAvailableSoldiersReceivedEventArgs> GetFriendsSoldiersHelp(IEnumerable<SocialNetworkName> requiredNetworkNames)
    {
        Logger.Log("Create GET FRIENDS SOLDIERS HELP operation.", LogTag.NETWORKING);
        var url = Game.ServerUrl + "/api/social/friends/soldiers";
        // The network names go to the operation, not into the URL, which is the same for every
        // request.
        return new GetFriendsSoldiersHelpOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, requiredNetworkNames, url);
    }

    public IAsyncOperation<FriendSoldierReceivedEventArgs> UseFriendSoldierHelp(string friendId, int soldierId)
    {
        Logger.Log(string.Format("Create USE FRIEND SOLDIER HELP operation. Friend id: {0}, soldier id: {1}", friendId, soldierId), LogTag.NETWORKING);
        // For friend id "7" and soldier id 3 this gives the server URL followed by
        // "/api/social/friends/7/soldiers/3/help".
        var url = string.Format(Game.ServerUrl + "/api/social/friends/{0}/soldiers/{1}/help", friendId, soldierId);
        return new FriendSoldierHelpOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, url);
    }

    /// <summary>
    /// This component serves one network, so the name only tells which network the caller means.
    /// </summary>
    public IAsyncOperation<JoinGroupEventArgs> JoinGroup(SocialNetworkName socialNetworkName, string groupId)
    {
        return GetJoinGroupReward(groupId);
    }
}
