/*
 * Sends a PUT request to heal a battle soldier. On success the body is not read, and
 * EventArgs.Empty is returned. Since GetResponseOkObjectType is not overridden, the base chooses
 * the response type.
 */
using System;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;
using Dranera.PocketTroopers.Communication;

public sealed class HealBattleSoldierOperation : AuthorizedOperation<EventArgs> {
    public HealBattleSoldierOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.PUT;
    }

    protected override EventArgs GetSucceededArgs(ResponseOk responseOk) {
        Logger.Log($"Process Heal Battle Soldier operation response.", "NETWORKING");

        // There is nothing to pass on, so listeners only learn that the call succeeded.
        return EventArgs.Empty;
    }
}
