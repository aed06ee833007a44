/*
 * Declares that the body of a successful reply is read as ResponseOk<PlayerDTO>. It then casts the
 * reply back to that type and maps the DTO to a player entity for the success arguments.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Buys the arsenal's extra slots with a POST; the reply is the whole player (PlayerDTO).
/// </summary>
public sealed class UnlockArsenalExtraSlotsOperation : AuthorizedOperation<PlayerEventArgs> {
    public UnlockArsenalExtraSlotsOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.POST;
    }

    protected override Type GetResponseOkObjectType() {
        return typeof(ResponseOk<PlayerDTO>);
    }

    protected override PlayerEventArgs GetSucceededArgs(ResponseOk responseOk) {
        // The cast relies on the reply having been read as the type returned above. The entity is
        // built from the whole DTO, not from a partial update.
        var response = ((ResponseOk<PlayerDTO>)responseOk).Content;
        Logger.Log($"Process UNLOCK ARSENAL EXTRA SLOTS operation response.", "NETWORKING");

        return new PlayerEventArgs(EntitiesDtoMapper.ToEntity(response));
    }
}
