/*
 * Sends a GET request for an opponent. A successful RaidOpponentDTO is turned into
 * RaidOpponentData and wrapped in OpponentData. The OpponentHasShield API error is raised as the
 * OpponentHasShieldError event in place of base handling. Every other code goes to the base.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

public sealed class GetOpponentOperation : AuthorizedOperation<OpponentData> {
    public GetOpponentOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.GET;
    }

    /// <summary>
    /// Raised only for ApiErrorCode.OpponentHasShield. Because the base handler is skipped for that
    /// code, nothing else reacts when nobody subscribes.
    /// </summary>
    public event Action OpponentHasShieldError;

    protected override Type GetResponseOkObjectType() {
        return typeof(ResponseOk<RaidOpponentDTO>);
    }

    protected override OpponentData GetSucceededArgs(ResponseOk responseOk) {
        var response = ((ResponseOk<RaidOpponentDTO>) responseOk).Content;
        // The DTO is converted before wrapping, so OpponentData holds the entity and not the DTO.
        RaidOpponentData entity = response.ToEntity();

        var opponentData = new OpponentData(entity);

        Logger.Log($"Process GET SINGLE OPPONENT operation response. Opponent army name {opponentData.RaidOpponentData.Name}", "NETWORKING");

        return opponentData;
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

    private void OnOpponentHasShieldError() {
        // The null check makes raising with no subscribers do nothing.
        if (OpponentHasShieldError != null) {
            OpponentHasShieldError();
        }
    }
}
