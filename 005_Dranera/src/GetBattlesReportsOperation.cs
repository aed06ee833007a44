/*
 * Sends a GET request. The success body is read as an array of BattleReport, and the array is
 * passed on in BattlesReportsReceivedEventArgs.
 */
using System;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Communication;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

public sealed class GetBattlesReportsOperation : AuthorizedOperation<BattlesReportsReceivedEventArgs> {
    public GetBattlesReportsOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.GET;
    }

    protected override Type GetResponseOkObjectType() {
        // GetSucceededArgs casts to this array type, so the two must stay in step.
        return typeof(ResponseOk<BattleReport[]>);
    }

    protected override BattlesReportsReceivedEventArgs GetSucceededArgs(ResponseOk responseOk) {
        BattleReport[] reports = ((ResponseOk<BattleReport[]>)responseOk).Content;

        // An empty array logs a count of 0. Reading Length requires Content to be an array and not
        // null.
        Logger.Log($"Process GET BATTLES' REPORTS operation response. Battles Count {reports.Length}.", "NETWORKING");
        return new BattlesReportsReceivedEventArgs(reports);
    }
}
