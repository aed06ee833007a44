/*
 * Sends the PUT to the given url. On success, it reads the typed reply content and passes its
 * balance, skill points and arsenal on as CollectNotificationEventArgs.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Collects one inbox notification, or all of them, with a PUT; the answer is the player's
/// resources and arsenal after the rewards.
/// </summary>
public sealed class CollectNotificationOperation : AuthorizedOperation<CollectNotificationEventArgs> {
    public CollectNotificationOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.PUT;
    }

    /// <summary>
    /// This type must match the cast in GetSucceededArgs, otherwise that cast fails.
    /// </summary>
    protected override Type GetResponseOkObjectType() {
        return typeof(ResponseOk<CollectNotificationResponseDTO>);
    }

    protected override CollectNotificationEventArgs GetSucceededArgs(ResponseOk responseOk) {
        var response = ((ResponseOk<CollectNotificationResponseDTO>)responseOk).Content;
        Logger.Log("Process COLLECT NOTIFICATION operation response.", "NETWORKING");

        // The arsenal is passed on whole; the event args read its temporary skills from it.
        return new CollectNotificationEventArgs(response.Balance, response.SkillPoints, response.Arsenal);
    }
}
