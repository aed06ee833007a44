using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// An army request whose reply is the whole army and arsenal with the player's resources
/// (ArmyOperationDTO). Without a request type it is a GET.
/// </summary>
public sealed class ArmyOperation : AuthorizedOperation<ArmyEventArgs> {
    public ArmyOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url, RequestType requestType = RequestType.GET)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = requestType;
    }

    protected override Type GetResponseOkObjectType() {
        return typeof(ResponseOk<ArmyOperationDTO>);
    }

    protected override ArmyEventArgs GetSucceededArgs(ResponseOk responseOk) {
        var response = ((ResponseOk<ArmyOperationDTO>)responseOk).Content;
        Logger.Log($"Process ARMY operation response. Url: {Url}", "NETWORKING");

        return new ArmyEventArgs(response.Army.ToEntity(string.Empty), response.Arsenal.ToEntity(), response.Balance, response.SkillPoints);
    }
}
