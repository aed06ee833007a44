/*
 * Builds the same POST request as the other mission-starting operations, and its OK answer carries
 * a BattlePreparingStateDTO that becomes BattlePreparingStateEventArgs. It differs in error
 * handling: a response error first raises InitiateBattleError, then goes on to the base handling,
 * so listeners can react to a failed battle start.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Starts a farm mission with a POST and returns the converted battle-preparing state. Every
/// response error is also reported through InitiateBattleError.
/// </summary>
public sealed class InitiateFarmMissionOperation : AuthorizedOperation<BattlePreparingStateEventArgs> {
    public InitiateFarmMissionOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.POST;
    }

    public event Action InitiateBattleError;

    /// <summary>
    /// Must name the type that GetSucceededArgs casts the response to.
    /// </summary>
    protected override Type GetResponseOkObjectType() {
        return typeof(ResponseOk<BattlePreparingStateDTO>);
    }

    protected override BattlePreparingStateEventArgs GetSucceededArgs(ResponseOk responseOk) {
        BattlePreparingStateDTO dto = ((ResponseOk<BattlePreparingStateDTO>)responseOk).Content;

        Logger.Log("Process Initiate Farm Mission operation response.", "NETWORKING");

        return new BattlePreparingStateEventArgs(dto.ToEntity());
    }

    /// <summary>
    /// The event fires before base.ProcessResponseError, so its listeners run before the base
    /// handles the error; moving the call after the base call would reverse that order.
    /// </summary>
    protected override void ProcessResponseError(ResponseErrorHandleResult errorHandleResult) {
        OnInitiateBattleError();
        base.ProcessResponseError(errorHandleResult);
    }

    private void OnInitiateBattleError() {
        // With no subscribers nothing is raised.
        if (InitiateBattleError != null) {
            InitiateBattleError();
        }
    }
}
