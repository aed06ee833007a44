using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// A soldier request whose reply is the changed soldier with the player's resources
/// (SoldierOperationDTO). Without a request type it is a GET; subclasses set their own.
/// </summary>
public class SoldierOperation : AuthorizedOperation<SoldierOperationEventArgs> {
    public SoldierOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url, RequestType requestType = RequestType.GET)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = requestType;
    }

    protected override Type GetResponseOkObjectType() {
        return typeof(ResponseOk<SoldierOperationDTO>);
    }

    protected override SoldierOperationEventArgs GetSucceededArgs(ResponseOk responseOk) {
        var response = ((ResponseOk<SoldierOperationDTO>)responseOk).Content;
        Logger.Log($"Process SOLDIER operation response. SoldierId: {response.Soldier.Id}, Url: {Url}", "NETWORKING");

        return new SoldierOperationEventArgs(response.Soldier.ToEntity(), response.Balance, response.SkillPoints, response.SoldierXP);
    }
}
