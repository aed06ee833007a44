/*
 * Base for requests that carry the stored authorization token. The constructor adds
 * AuthorizationContext.AuthToken as a header when it is set, so the token must be set before the
 * operation is built. A 401 response goes to the failure handler's HandleUnauthorizedError and
 * skips the base error path. A successful ResponseOk with HasNewOffers starts offer
 * synchronization before the base success processing runs.
 */
using Dranera.PocketTroopers.Communication;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;
using Dranera.PocketTroopers.Common.Utils;

public abstract class AuthorizedOperation<TSucceededArgs> : BasePocketTroopersOperation<TSucceededArgs> {
    private readonly IOffersSynchronizationHandler offersSynchronizationHandler;

    protected AuthorizedOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, url) {
        AssertUtils.NotNull(offersSynchronizationHandler, "offersSynchronizationHandler");
        this.offersSynchronizationHandler = offersSynchronizationHandler;

        // The header takes the token value held at construction, so a later SetToken or ResetToken
        // does not change this operation.
        if (AuthorizationContext.AuthToken != null) {
            AddHeader(RequestHeaders.Authentication, AuthorizationContext.AuthToken);
        }
    }

    protected override void ProcessResponseError(ResponseErrorHandleResult errorHandleResult) {
        // The status code is compared as a number, so only exactly 401 takes this branch.
        if ((int)errorHandleResult.Response.StatusCode == 401) {
            HandleUnauthorizedError();
        } else {
            base.ProcessResponseError(errorHandleResult);
        }
    }

    protected override TSucceededArgs ProcessResponseOk(object response) {
        // The cast requires the response to be a ResponseOk; any other type throws
        // InvalidCastException.
        var responseOk = (ResponseOk)response;
        if (responseOk.HasNewOffers) {
            offersSynchronizationHandler.Synchronize();
        }

        return base.ProcessResponseOk(response);
    }

    private void HandleUnauthorizedError() {
        var failuresHandler = (IPocketTroopsOperationsFailureHandler) OperationsFailureHandler;
        failuresHandler.HandleUnauthorizedError();
    }
}
