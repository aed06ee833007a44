using System;
using Dranera.PocketTroopers.Communication;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Sends the fighting squad's new order with a POST. Body: the indices as a JSON array of int.
/// The reply carries no content.
/// </summary>
public sealed class SynchronizeSoldiersIndicesOperation : AuthorizedOperation<EventArgs> {
    public SynchronizeSoldiersIndicesOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url, int[] indices)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.POST;
        Body = Serializer.Serialize(indices);
    }

    protected override EventArgs GetSucceededArgs(ResponseOk responseOk) {
        Logger.Log($"Process SYNCHRONIZE SOLDIERS INDICES operation response.", "NETWORKING");

        return EventArgs.Empty;
    }
}
