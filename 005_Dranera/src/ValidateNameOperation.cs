/*
 * Sends a GET and reads a successful reply as ResponseOk<ValidateNameResult>. The content itself
 * is returned as the success result, with no mapping to another type.
 */
using System;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Communication;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Asks with a GET whether an army name may be taken; the answer may suggest another name.
/// </summary>
public sealed class ValidateNameOperation : AuthorizedOperation<ValidateNameResult> {
    public ValidateNameOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.GET;
    }

    protected override Type GetResponseOkObjectType() {
        return typeof(ResponseOk<ValidateNameResult>);
    }

    protected override ValidateNameResult GetSucceededArgs(ResponseOk responseOk) {
        // The cast matches GetResponseOkObjectType. The log reads only IsValid, and the whole
        // result, including any suggested name, goes to the caller.
        var result = ((ResponseOk<ValidateNameResult>)responseOk).Content;
        Logger.Log($"Process VALIDATE NAME operation response. Is valid: {result.IsValid}", "NETWORKING");

        return result;
    }
}
