using System;
using Dranera.PocketTroopers.Communication;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Puts a soldier into the fighting squad or takes it out, with a POST. Body: true or false. The
/// reply carries no content.
/// </summary>
public sealed class ChangeSoldierFighterStatusOperation : AuthorizedOperation<EventArgs> {
    public ChangeSoldierFighterStatusOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url, bool isFighter)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.POST;
        Body = Serializer.Serialize(isFighter);
    }

    protected override EventArgs GetSucceededArgs(ResponseOk responseOk) {
        Logger.Log($"Process CHANGE SOLDIER FIGHTER STATUS operation response.", "NETWORKING");

        return EventArgs.Empty;
    }
}
