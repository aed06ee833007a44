/*
 * Sends a POST with no body to the URL given to the constructor. When the server reports success,
 * the returned slot DTO is turned into a slot entity and wrapped in SkillSlotOperationEventArgs.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Moves a temporary skill into the arsenal with a POST; the reply is the slot it landed in
/// (SkillSlotOperationDTO).
/// </summary>
public sealed class CollectArsenalTemporarySkillOperation : AuthorizedOperation<SkillSlotOperationEventArgs> {
    public CollectArsenalTemporarySkillOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.POST;
    }

    protected override Type GetResponseOkObjectType() {
        // This type must stay the same as the one GetSucceededArgs casts to, or that cast throws
        // InvalidCastException.
        return typeof(ResponseOk<SkillSlotOperationDTO>);
    }

    protected override SkillSlotOperationEventArgs GetSucceededArgs(ResponseOk responseOk) {
        var response = ((ResponseOk<SkillSlotOperationDTO>)responseOk).Content;
        Logger.Log($"Process COLLECT ARSENAL TEMPORARY SKILL operation response. Slot index: {response.Slot.Index}", "NETWORKING");

        // Only response.Slot is read from the reply, and it is converted with ToEntity before it
        // goes to listeners.
        return new SkillSlotOperationEventArgs(response.Slot.ToEntity());
    }
}
