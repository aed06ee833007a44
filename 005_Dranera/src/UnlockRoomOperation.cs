/*
 * Reads a successful reply as ResponseOk<RoomOperationDTO> and turns it into
 * RoomUnlockedEventArgs. These carry only the room's name, the balance and the skill points; the
 * rest of the room data is not passed on.
 */
using System;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Unlocks a room of the military base with a PUT; the answer is the room and the player's
/// resources.
/// </summary>
public sealed class UnlockRoomOperation : AuthorizedOperation<RoomUnlockedEventArgs> {
    public UnlockRoomOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.PUT;
    }

    protected override Type GetResponseOkObjectType() {
        return typeof(ResponseOk<RoomOperationDTO>);
    }

    protected override RoomUnlockedEventArgs GetSucceededArgs(ResponseOk responseOk) {
        // The cast matches the type named by GetResponseOkObjectType. Both the log and the
        // arguments read response.Room, so the reply must include a room.
        var response = ((ResponseOk<RoomOperationDTO>)responseOk).Content;
        Logger.Log($"Process UNLOCK ROOM operation response. Room: {response.Room.Name}", "NETWORKING");

        return new RoomUnlockedEventArgs(response.Room.Name, response.Balance, response.SkillPoints);
    }
}
