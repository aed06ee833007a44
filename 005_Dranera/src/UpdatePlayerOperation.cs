using System;
using Dranera.PocketTroopers.Communication;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Tells the server of a change to the player's profile (tutorial progress, progress reset, GDPR,
/// language) with a PUT. No content is read, so success yields EventArgs.Empty.
/// </summary>
public sealed class UpdatePlayerOperation : AuthorizedOperation<EventArgs> {
    public UpdatePlayerOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.PUT;
    }

    protected override EventArgs GetSucceededArgs(ResponseOk responseOk) {
        Logger.Log($"Process update player operation response. Url: {Url}", "NETWORKING");

        return EventArgs.Empty;
    }
}
