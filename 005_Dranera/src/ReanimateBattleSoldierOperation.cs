/*
 * Sends a PUT request to reanimate a battle soldier. On success nothing is read from the body, and
 * EventArgs.Empty is returned. The base decides the response type, because GetResponseOkObjectType
 * is not overridden.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

public sealed class ReanimateBattleSoldierOperation : AuthorizedOperation<EventArgs> {
    public ReanimateBattleSoldierOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.PUT;
    }

    protected override EventArgs GetSucceededArgs(ResponseOk responseOk) {
        Logger.Log($"Process REANIMATE BATTLE SOLDIER operation response.", "NETWORKING");

        // Callers learn only that the request succeeded; no changed state is passed back.
        return EventArgs.Empty;
    }
}
