/*
 * Fetches one ladder's leaderboard from the given url with an authorized GET and passes the
 * LadderLeaderboard on unchanged in LadderLeaderboardReceivedEventArgs. GetSucceededArgs casts the
 * reply to the type GetResponseOkObjectType returns, so both must change together.
 */
using System;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Communication;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Fetches a ladder's leaderboard with a GET.
/// </summary>
public sealed class GetLadderLeaderboardOperation : AuthorizedOperation<LadderLeaderboardReceivedEventArgs> {
    public GetLadderLeaderboardOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.GET;
    }

    protected override Type GetResponseOkObjectType() {
        return typeof(ResponseOk<LadderLeaderboard>);
    }

    protected override LadderLeaderboardReceivedEventArgs GetSucceededArgs(ResponseOk responseOk) {
        LadderLeaderboard leaderboard = ((ResponseOk<LadderLeaderboard>)responseOk).Content;

        Logger.Log("Process GET LADDER LEADERBOARD operation response.", "NETWORKING");

        // The leaderboard object itself is handed on, with no copying or reordering.
        return new LadderLeaderboardReceivedEventArgs(leaderboard);
    }
}
