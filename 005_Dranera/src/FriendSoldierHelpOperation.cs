/*
 * Sends a PUT request. The SoldierInfo in the success body is passed on unchanged in
 * FriendSoldierReceivedEventArgs.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

public sealed class FriendSoldierHelpOperation : AuthorizedOperation<FriendSoldierReceivedEventArgs> {
    public FriendSoldierHelpOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.PUT;
    }

    protected override Type GetResponseOkObjectType() {
        // The content is deserialized as SoldierInfo directly, with no DTO conversion step.
        return typeof(ResponseOk<SoldierInfo>);
    }

    protected override FriendSoldierReceivedEventArgs GetSucceededArgs(ResponseOk responseOk) {
        Logger.Log($"Process Get friends help operation response.", "NETWORKING");

        // The cast must match GetResponseOkObjectType.
        var soldier = ((ResponseOk<SoldierInfo>)responseOk).Content;
        return new FriendSoldierReceivedEventArgs(soldier);
    }
}
