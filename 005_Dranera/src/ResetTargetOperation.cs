/*
 * Sends an authorized POST and ignores the reply body. On success it logs and returns
 * EventArgs.Empty. GetResponseOkObjectType is not overridden, so the base implementation sets the
 * expected reply type.
 */
using Dranera.PocketTroopers.Communication;
using Dranera.Unity.Common.Networking.Rest;
using System;

public sealed class ResetTargetOperation : AuthorizedOperation<EventArgs>
{
    public ResetTargetOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url) : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url)
    {
        RestRequestType = RequestType.POST;
    }

    protected override EventArgs GetSucceededArgs(ResponseOk responseOk)
    {
        Logger.Log(string.Format("Process Reset target operation response."), LogTag.NETWORKING);

        return EventArgs.Empty;
    }
}
