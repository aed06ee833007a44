/*
 * Sends a POST request to start a boss mission. The success body, a BattlePreparingStateDTO, is
 * converted and passed on as BattlePreparingStateEventArgs. Every response error first goes
 * through base handling, then raises InitiateMissionError. The BossNotFound API error is logged
 * and raised as BossNotFoundError instead of reaching base.ProcessApiError. Every other API code
 * goes to the base.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

public class InitiateBossMissionOperation : AuthorizedOperation<BattlePreparingStateEventArgs> {
    public InitiateBossMissionOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.POST;
    }

    /// <summary>
    /// Raised after base handling for each response error of any kind.
    /// </summary>
    public event Action InitiateMissionError;
    /// <summary>
    /// Raised only for ApiErrorCode.BossNotFound, which then skips base API error handling.
    /// </summary>
    public event Action BossNotFoundError;

    protected override Type GetResponseOkObjectType() {
        return typeof(ResponseOk<BattlePreparingStateDTO>);
    }

    protected override BattlePreparingStateEventArgs GetSucceededArgs(ResponseOk responseOk) {
        BattlePreparingStateDTO mapStateDto = ((ResponseOk<BattlePreparingStateDTO>)responseOk).Content;

        Logger.Log("Process Initiate Boss Mission operation response.", "NETWORKING");

        return new BattlePreparingStateEventArgs(mapStateDto.ToEntity());
    }

    /// <summary>
    /// Base handling runs first, then the event. InitiateCampaignMissionOperation and
    /// InitiateRevengeOperation use the opposite order.
    /// </summary>
    protected override void ProcessResponseError(ResponseErrorHandleResult errorHandleResult) {
        base.ProcessResponseError(errorHandleResult);
        OnInitiateMissionError();
    }

    protected override void ProcessApiError(ResponseError responseError) {
        switch (responseError.Code) {
            case ApiErrorCode.BossNotFound:
                Logger.Log("Boss not found.", "NETWORKING");
                OnBossNotFoundError();
                break;
            default:
                base.ProcessApiError(responseError);
                break;
        }
    }

    private void OnInitiateMissionError() {
        if (InitiateMissionError != null) {
            InitiateMissionError();
        }
    }

    private void OnBossNotFoundError() {
        if (BossNotFoundError != null) {
            BossNotFoundError();
        }
    }
}
