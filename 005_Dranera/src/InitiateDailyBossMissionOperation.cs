/*
 * Sends a POST through the AuthorizedOperation base and, on an OK answer, unwraps the
 * BattlePreparingStateDTO and hands its entity form back wrapped in BattlePreparingStateEventArgs.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Starts a stage of a daily boss with a POST and returns the converted battle-preparing state.
/// </summary>
public sealed class InitiateDailyBossMissionOperation : AuthorizedOperation<BattlePreparingStateEventArgs> {
    public InitiateDailyBossMissionOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.POST;
    }

    /// <summary>
    /// GetSucceededArgs casts the response to this same type, so the two must be changed together.
    /// </summary>
    protected override Type GetResponseOkObjectType() {
        return typeof(ResponseOk<BattlePreparingStateDTO>);
    }

    protected override BattlePreparingStateEventArgs GetSucceededArgs(ResponseOk responseOk) {
        // The cast holds only for a response of the type named by GetResponseOkObjectType.
        BattlePreparingStateDTO dto = ((ResponseOk<BattlePreparingStateDTO>)responseOk).Content;

        Logger.Log("Process Initiate Daily Boss Mission operation response.", "NETWORKING");

        // ToEntity turns the transfer object into the state the succeeded args carry.
        return new BattlePreparingStateEventArgs(dto.ToEntity());
    }
}
