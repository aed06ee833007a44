/*
 * Sends a PUT to leave the current battle and turns the player DTO in the reply into a player
 * entity inside PlayerEventArgs.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Leaves the current battle with a PUT; the reply is the player's profile after leaving.
/// </summary>
public sealed class LeaveBattleOperation : AuthorizedOperation<PlayerEventArgs> {
    public LeaveBattleOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.PUT;
    }

    protected override Type GetResponseOkObjectType() {
        // Must match the cast in GetSucceededArgs, or that cast throws InvalidCastException.
        return typeof(ResponseOk<PlayerDTO>);
    }

    protected override PlayerEventArgs GetSucceededArgs(ResponseOk responseOk) {
        PlayerDTO dto = ((ResponseOk<PlayerDTO>)responseOk).Content;

        Logger.Log("Process LEAVE BATTLE operation response.", "NETWORKING");

        // The event carries the converted profile, not the DTO itself.
        return new PlayerEventArgs(dto.ToEntity());
    }
}
