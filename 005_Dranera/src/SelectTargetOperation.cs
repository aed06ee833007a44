/*
 * Sends an authorized POST whose reply carries no data this class reads. Success is logged and
 * signalled with EventArgs.Empty. The base implementation of GetResponseOkObjectType applies,
 * since there is no override here.
 */
using Dranera.PocketTroopers.Communication;
using Dranera.Unity.Common.Networking.Rest;
using System;

public sealed class SelectTargetOperation : AuthorizedOperation<EventArgs>
{
    public SelectTargetOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url) : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url)
    {
        RestRequestType = RequestType.POST;
    }

    protected override EventArgs GetSucceededArgs(ResponseOk responseOk)
    {
        Logger.Log(string.Format("Process Select target operation response."), LogTag.NETWORKING);

        return EventArgs.Empty;
    }
}
