/*
 * Sends a POST request to start a revenge battle. The constructor adds
 * ActionLogParametersConverter to the serializer settings, so any LogKey-keyed dictionary in the
 * response is read by that converter. On success the BattlePreparingStateDTO is converted into
 * BattlePreparingStateEventArgs. Each response error raises InitiateBattleError before base
 * handling. The OpponentHasShield API error is raised as OpponentHasShieldError instead of
 * reaching the base.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;
using Newtonsoft.Json;

public sealed class InitiateRevengeOperation : AuthorizedOperation<BattlePreparingStateEventArgs> {
    public InitiateRevengeOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        ((JSONSerializer)Serializer).Settings.Converters.Add(new ActionLogParametersConverter());
        // The converter is added before any request is sent, so it is in place when the response
        // is parsed.
        RestRequestType = RequestType.POST;
    }

    /// <summary>
    /// Raised for every response error, before base handling.
    /// </summary>
    public event Action InitiateBattleError;
    /// <summary>
    /// Raised only for ApiErrorCode.OpponentHasShield. That code never reaches
    /// base.ProcessApiError.
    /// </summary>
    public event Action OpponentHasShieldError;

    protected override Type GetResponseOkObjectType() {
        return typeof(ResponseOk<BattlePreparingStateDTO>);
    }

    protected override BattlePreparingStateEventArgs GetSucceededArgs(ResponseOk responseOk) {
        var response = ((ResponseOk<BattlePreparingStateDTO>)responseOk).Content;

        return new BattlePreparingStateEventArgs(response.ToEntity());
    }

    protected override void ProcessApiError(ResponseError responseError) {
        switch (responseError.Code) {
            case ApiErrorCode.OpponentHasShield:
                OnOpponentHasShieldError();
                break;
            default:
                base.ProcessApiError(responseError);
                break;
        }
    }

    /// <summary>
    /// The event fires before the base, the same order as InitiateCampaignMissionOperation.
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

    private void OnOpponentHasShieldError() {
        if (OpponentHasShieldError != null) {
            OpponentHasShieldError();
        }
    }
}
