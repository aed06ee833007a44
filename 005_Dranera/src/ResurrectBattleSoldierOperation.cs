/*
 * Sends an authorized POST and reads nothing from the reply. A successful response is logged and
 * reported with EventArgs.Empty. Because GetResponseOkObjectType is not overridden, the base class
 * implementation supplies the reply type.
 */
using Dranera.PocketTroopers.Communication;
using Dranera.Unity.Common.Networking.Rest;
using System;

public sealed class ResurrectBattleSoldierOperation : AuthorizedOperation<EventArgs>
{
    public ResurrectBattleSoldierOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url) : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url)
    {
        RestRequestType = RequestType.POST;
    }

    protected override EventArgs GetSucceededArgs(ResponseOk responseOk)
    {
        Logger.Log(string.Format("Process Resurrect Battle Soldier operation response."), LogTag.NETWORKING);

        return EventArgs.Empty;
    }
}
