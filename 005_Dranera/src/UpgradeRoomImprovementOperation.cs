/*
 * The improvement's name is fixed at construction and used again when the reply arrives, to pick
 * that improvement out of the returned room. The reply is read as ResponseOk<RoomOperationDTO>,
 * the same shape the room-unlock operation uses.
 */
using System;
using System.Linq;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Upgrades a room improvement one level with a PUT; the answer is the improvement's room, from
/// which its new level is read, and the player's resources.
/// </summary>
public sealed class UpgradeRoomImprovementOperation : AuthorizedOperation<ImprovementUpgradeSucceededEventArgs> {
    private readonly RoomImprovementName improvementName;

    public UpgradeRoomImprovementOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, RoomImprovementName improvementName, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        this.improvementName = improvementName;
        RestRequestType = RequestType.PUT;
    }

    protected override Type GetResponseOkObjectType() {
        return typeof(ResponseOk<RoomOperationDTO>);
    }

    protected override ImprovementUpgradeSucceededEventArgs GetSucceededArgs(ResponseOk responseOk) {
        var response = ((ResponseOk<RoomOperationDTO>)responseOk).Content;
        // First returns the first improvement in the room with the requested name. If none
        // matches, it throws InvalidOperationException instead of returning a default.
        var improvement = response.Room.Improvements.First(dto => dto.Name == improvementName);
        Logger.Log($"Process UPGRADE ROOM IMPROVEMENT operation response. Improvement: {improvementName}, level: {improvement.Level}", "NETWORKING");

        // The level passed on is the one the server returned, not the old level plus one.
        return new ImprovementUpgradeSucceededEventArgs(improvementName, improvement.Level, response.Balance, response.SkillPoints);
    }
}
