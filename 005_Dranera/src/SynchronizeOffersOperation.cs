/*
 * Sends a GET and keeps nothing itself. The reply's offers and the time to wait for the next ones
 * are returned as OffersEventArgs for listeners to use.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Fetches the offers the server has for the player with a GET.
/// </summary>
public sealed class SynchronizeOffersOperation : AuthorizedOperation<OffersEventArgs> {
    public SynchronizeOffersOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.GET;
    }

    protected override Type GetResponseOkObjectType() {
        // GetSucceededArgs casts to this same type, so the two must change together.
        return typeof(ResponseOk<OfferProgressDTO>);
    }

    protected override OffersEventArgs GetSucceededArgs(ResponseOk responseOk) {
        var offerProgress = ((ResponseOk<OfferProgressDTO>)responseOk).Content;
        Logger.Log("Process SYNCHRONIZE OFFERS operation response.", "NETWORKING");

        // Nothing is stored here, so the offers live only in whatever handles these args.
        return new OffersEventArgs(offerProgress.Offers, offerProgress.WaitingNextOffersAt);
    }
}
