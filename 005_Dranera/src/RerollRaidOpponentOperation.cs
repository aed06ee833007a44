/*
 * Sends a PUT request to replace the current raid opponent. A successful RaidOpponentDTO is
 * converted, and the RaidOpponentData itself is the success result, with no wrapper. The
 * OpponentNotFound API error is raised as the OpponentNotFoundError event. Every other API code
 * goes to the base.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

public sealed class RerollRaidOpponentOperation : AuthorizedOperation<RaidOpponentData> {
    public RerollRaidOpponentOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.PUT;
    }

    /// <summary>
    /// Raised only for ApiErrorCode.OpponentNotFound. With no subscribers the error is dropped,
    /// because base handling is skipped for it.
    /// </summary>
    public event Action OpponentNotFoundError;

    protected override Type GetResponseOkObjectType() {
        // GetSucceededArgs casts to this type, so the two must stay in step.
        return typeof(ResponseOk<RaidOpponentDTO>);
    }

    /// <summary>
    /// The result type is RaidOpponentData directly, unlike GetOpponentOperation, which wraps it in
    /// OpponentData.
    /// </summary>
    protected override RaidOpponentData GetSucceededArgs(ResponseOk responseOk) {
        var response = ((ResponseOk<RaidOpponentDTO>) responseOk).Content;

        RaidOpponentData entity = response.ToEntity();
        Logger.Log($"Process REROLL RAID OPPONENT operation response.", "NETWORKING");

        return entity;
    }

    /// <summary>
    /// OpponentNotFound is reported only through OpponentNotFoundError and never reaches
    /// base.ProcessApiError, so it skips the default error handling. All other codes go to the
    /// base.
    /// </summary>
    protected override void ProcessApiError(ResponseError responseError) {
        switch (responseError.Code) {
            case ApiErrorCode.OpponentNotFound:
                OnOpponentNotFoundError();
                break;
            default:
                base.ProcessApiError(responseError);
                break;
        }
    }

    private void OnOpponentNotFoundError() {
        // The null check makes raising with no subscribers do nothing.
        if (OpponentNotFoundError != null) {
            OpponentNotFoundError();
        }
    }
}
