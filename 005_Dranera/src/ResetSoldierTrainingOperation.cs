/*
 * A POST operation that sets no body here. Its OK reply is read as
 * ResponseOk<ResetTrainingsResponseDTO>, and GetSucceededArgs casts to that same type. It turns
 * the reply into event arguments with the soldier entity, balance, skill points and the army's
 * remaining free resets.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Resets a soldier's trainings with a POST; the reply is the soldier, the resources and the
/// army's free resets left (ResetTrainingsResponseDTO).
/// </summary>
public sealed class ResetSoldierTrainingOperation : AuthorizedOperation<ResetTrainingsOperationEventArgs> {
    public ResetSoldierTrainingOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.POST;
    }

    protected override Type GetResponseOkObjectType() {
        // Must match the cast in GetSucceededArgs, or that cast fails.
        return typeof(ResponseOk<ResetTrainingsResponseDTO>);
    }

    protected override ResetTrainingsOperationEventArgs GetSucceededArgs(ResponseOk responseOk) {
        var response = ((ResponseOk<ResetTrainingsResponseDTO>)responseOk).Content;
        Logger.Log($"Process RESET SOLDIER TRAINING operation response. SoldierId: {response.Soldier.Id}", "NETWORKING");

        // The DTO's Balance fills the Money parameter; the argument order follows the event
        // arguments' constructor.
        return new ResetTrainingsOperationEventArgs(response.Soldier.ToEntity(), response.Balance, response.SkillPoints, response.ArmyFreeTrainingResetsCount);
    }
}
