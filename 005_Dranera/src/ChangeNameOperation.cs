/*
 * Renames through an authorized PUT to the given url. After the base operation sends it, a
 * successful reply is cast to a rename response. Its ChangedName is logged under the networking
 * tag and passed on.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Renames the player's army with a PUT; the answer holds the name the server accepted.
/// </summary>
public sealed class ChangeNameOperation : AuthorizedOperation<PlayerNameChangedEventArgs> {
    public ChangeNameOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.PUT;
    }

    protected override Type GetResponseOkObjectType() {
        // Must stay in step with the cast in GetSucceededArgs, or that cast fails.
        return typeof(ResponseOk<RenameResponseDTO>);
    }

    protected override PlayerNameChangedEventArgs GetSucceededArgs(ResponseOk responseOk) {
        var response = ((ResponseOk<RenameResponseDTO>)responseOk).Content;
        Logger.Log($"Process CHANGE NAME operation response. Name: {response.ChangedName}", "NETWORKING");

        // The event carries the name from the reply, not one kept by this operation.
        return new PlayerNameChangedEventArgs(response.ChangedName);
    }
}
