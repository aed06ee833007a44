/*
 * Fetches a friend's soldiers from the given url with an authorized GET and turns the reply into
 * FriendSoldiersData. GetSucceededArgs casts the reply to the type GetResponseOkObjectType names,
 * so the two must change together.
 */
using System;
using System.Linq;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Fetches a friend's soldiers with a GET.
/// </summary>
public sealed class GetFriendArmyOperation : AuthorizedOperation<FriendSoldiersData> {
    public GetFriendArmyOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.GET;
    }

    protected override Type GetResponseOkObjectType() {
        return typeof(ResponseOk<FriendSoldiersDTO>);
    }

    protected override FriendSoldiersData GetSucceededArgs(ResponseOk responseOk) {
        var response = ((ResponseOk<FriendSoldiersDTO>)responseOk).Content;
        Logger.Log("Process GET FRIEND ARMY operation response.", "NETWORKING");

        // ToArray copies the soldiers into a new array, so the result does not share the DTO's
        // collection.
        return new FriendSoldiersData(response.Soldiers.ToArray());
    }
}
