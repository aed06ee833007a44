using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Fetches the recruitment field after its refresh timer ran out, with a GET; the reply is the
/// field with the player's resources (RecruitingFieldOperationDTO).
/// </summary>
public sealed class SynchronizeRookiesOperation : AuthorizedOperation<SynchronizeRookiesEventArgs> {
    public SynchronizeRookiesOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.GET;
    }

    protected override Type GetResponseOkObjectType() {
        return typeof(ResponseOk<RecruitingFieldOperationDTO>);
    }

    protected override SynchronizeRookiesEventArgs GetSucceededArgs(ResponseOk responseOk) {
        var response = ((ResponseOk<RecruitingFieldOperationDTO>)responseOk).Content;
        Logger.Log($"Process SYNCHRONIZE ROOKIES operation response.", "NETWORKING");

        return new SynchronizeRookiesEventArgs(response.RecruitingField.ToEntity(), response.Balance, response.SkillPoints);
    }
}
