/*
 * Sends an authorized POST whose reply content is not read. Success is only logged and signalled
 * with EventArgs.Empty. With no GetResponseOkObjectType override here, the base class
 * implementation decides the expected reply type.
 */
using Dranera.PocketTroopers.Communication;
using Dranera.Unity.Common.Networking.Rest;
using System;

public class RefillResurrectionsOperation : AuthorizedOperation<EventArgs>
{
    public RefillResurrectionsOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url) : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url)
    {
        RestRequestType = RequestType.POST;
    }

    protected override EventArgs GetSucceededArgs(ResponseOk responseOk)
    {
        Logger.Log(string.Format("Process refill player's resurrections operation."), LogTag.NETWORKING);
        return EventArgs.Empty;
    }
}
