/*
 * Sends a PUT request to refill the player's healings and returns EventArgs.Empty on success. The
 * body is not read, and the base picks the response type, since GetResponseOkObjectType is not
 * overridden.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

public class RefillHealingsOperation : AuthorizedOperation<EventArgs> {
    public RefillHealingsOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.PUT;
    }

    protected override EventArgs GetSucceededArgs(ResponseOk responseOk) {
        Logger.Log($"Process refill player's healings operation.", "NETWORKING");

        return EventArgs.Empty;
    }
}
