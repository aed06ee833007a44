/*
 * Sets up a REST operation that sends with whatever request type the caller passes and names
 * ResponseOk of VipSubscriptionOperationDTO as its success response. GetSucceededArgs turns that
 * content into VipSubscriptionEventArgs holding the balance, the skill points and the subscription
 * converted with ToEntity.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Adds a VIP subscription (PUT) or reads the current one (GET); the answer is the subscription and
/// the player's resources.
/// </summary>
public sealed class VipSubscriptionOperation : AuthorizedOperation<VipSubscriptionEventArgs> {
    public VipSubscriptionOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, RequestType requestType, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = requestType;
    }

    protected override Type GetResponseOkObjectType() {
        return typeof(ResponseOk<VipSubscriptionOperationDTO>);
    }

    protected override VipSubscriptionEventArgs GetSucceededArgs(ResponseOk responseOk) {
        // This cast holds only while GetResponseOkObjectType names this same generic type; if one
        // is changed without the other, the cast throws InvalidCastException.
        var response = ((ResponseOk<VipSubscriptionOperationDTO>)responseOk).Content;
        Logger.Log("Process VIP SUBSCRIPTION operation response.", "NETWORKING");

        return new VipSubscriptionEventArgs(response.Balance, response.SkillPoints, response.VipSubscription.ToEntity());
    }
}
