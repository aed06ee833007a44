/*
 * Sends a PUT request to set an air strike and returns EventArgs.Empty on success, without reading
 * the body. The response type comes from the base, because GetResponseOkObjectType is not
 * overridden.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

public class SetAirStrikeOperation : AuthorizedOperation<EventArgs> {
    public SetAirStrikeOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.PUT;
    }

    protected override EventArgs GetSucceededArgs(ResponseOk responseOk) {
        Logger.Log($"Process Set air strike response.", "NETWORKING");

        return EventArgs.Empty;
    }
}
