/*
 * Asks with an authorized POST which friends' soldiers may help the player, limited to friends on
 * the given social networks. The reply array is wrapped in
 * FriendsAvailableSoldiersReceivedEventArgs. The body is built once, in the constructor, and the
 * reply is read as the array type GetResponseOkObjectType names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Asks with a POST which friends' soldiers may help the player, among the friends of the given
/// social networks (sent by name).
/// </summary>
public sealed class GetFriendsSoldiersHelpOperation : AuthorizedOperation<FriendsAvailableSoldiersReceivedEventArgs> {
    public GetFriendsSoldiersHelpOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, IEnumerable<SocialNetworkName> requiredNetworkNames, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.POST;
        // Each network is sent as its enum member name from ToString, not its number, so renaming
        // a SocialNetworkName member changes the body. An empty sequence sends an empty array.
        Body = Serializer.Serialize(requiredNetworkNames.Select(name => name.ToString()).ToArray());
    }

    protected override Type GetResponseOkObjectType() {
        return typeof(ResponseOk<FriendSoldierHelpDTO[]>);
    }

    protected override FriendsAvailableSoldiersReceivedEventArgs GetSucceededArgs(ResponseOk responseOk) {
        FriendSoldierHelpDTO[] soldiers = ((ResponseOk<FriendSoldierHelpDTO[]>)responseOk).Content;
        Logger.Log($"Process GET FRIENDS SOLDIERS HELP operation response. Soldiers Count {soldiers.Length}.", "NETWORKING");

        return new FriendsAvailableSoldiersReceivedEventArgs(soldiers);
    }
}
