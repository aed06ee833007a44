using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Asks for a new set of rookies with a POST; the reply is the new recruitment field with the
/// player's resources (RecruitingFieldOperationDTO).
/// </summary>
public sealed class GenerateRookiesOperation : AuthorizedOperation<RecruitmentFieldEventArgs> {
    public GenerateRookiesOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.POST;
    }

    protected override Type GetResponseOkObjectType() {
        return typeof(ResponseOk<RecruitingFieldOperationDTO>);
    }

    protected override RecruitmentFieldEventArgs GetSucceededArgs(ResponseOk responseOk) {
        var response = ((ResponseOk<RecruitingFieldOperationDTO>)responseOk).Content;
        Logger.Log($"Process GENERATE ROOKIES operation response.", "NETWORKING");

        return new RecruitmentFieldEventArgs(response.RecruitingField.ToEntity(), response.Balance, response.SkillPoints);
    }
}
