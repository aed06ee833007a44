using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// A skill slot request whose reply is the changed slot with the player's resources
/// (SkillSlotOperationDTO). Without a request type it is a GET; subclasses set their own.
/// </summary>
public class SkillOperation : AuthorizedOperation<SkillOperationEventArgs> {
    public SkillOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url, RequestType requestType = RequestType.GET)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = requestType;
    }

    protected override Type GetResponseOkObjectType() {
        return typeof(ResponseOk<SkillSlotOperationDTO>);
    }

    protected override SkillOperationEventArgs GetSucceededArgs(ResponseOk responseOk) {
        var response = ((ResponseOk<SkillSlotOperationDTO>)responseOk).Content;
        Logger.Log($"Process SKILL operation response. Slot index: {response.Slot.Index}, Url: {Url}", "NETWORKING");

        return new SkillOperationEventArgs(response.Slot.ToEntity(), response.Balance, response.SkillPoints);
    }
}
