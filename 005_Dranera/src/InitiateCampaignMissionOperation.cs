/*
 * Sends a POST request to start a campaign mission. On success the BattlePreparingStateDTO is
 * converted and passed on as BattlePreparingStateEventArgs. Each response error first raises
 * InitiateBattleError, then goes to base handling. API errors are not overridden, so the base
 * handles all of them.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

public sealed class InitiateCampaignMissionOperation : AuthorizedOperation<BattlePreparingStateEventArgs> {
    public InitiateCampaignMissionOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.POST;
    }

    /// <summary>
    /// Raised before base handling for each response error, so listeners react before the default
    /// failure processing.
    /// </summary>
    public event Action InitiateBattleError;

    protected override Type GetResponseOkObjectType() {
        return typeof(ResponseOk<BattlePreparingStateDTO>);
    }

    protected override BattlePreparingStateEventArgs GetSucceededArgs(ResponseOk responseOk) {
        BattlePreparingStateDTO dto = ((ResponseOk<BattlePreparingStateDTO>)responseOk).Content;

        Logger.Log("Process Initiate Campaign Mission operation response.", "NETWORKING");

        return new BattlePreparingStateEventArgs(dto.ToEntity());
    }

    /// <summary>
    /// The event fires first. If the base ran first, listeners would act only after default
    /// processing, as in InitiateBossMissionOperation.
    /// </summary>
    protected override void ProcessResponseError(ResponseErrorHandleResult errorHandleResult) {
        OnInitiateBattleError();
        base.ProcessResponseError(errorHandleResult);
    }

    private void OnInitiateBattleError() {
        if (InitiateBattleError != null) {
            InitiateBattleError();
        }
    }
}
