/*
 * Fetches the stats of the player's friends with an authorized GET and wraps the array in
 * FriendsStatsReceivedEventArgs, unchanged and in the server's order. The cast in GetSucceededArgs
 * must match the type GetResponseOkObjectType returns.
 */
using System;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Communication;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Fetches the stats of the player's friends with a GET, in the server's order.
/// </summary>
public sealed class GetFriendsStatsOperation : AuthorizedOperation<FriendsStatsReceivedEventArgs> {
    public GetFriendsStatsOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.GET;
    }

    protected override Type GetResponseOkObjectType() {
        return typeof(ResponseOk<PlayerStats[]>);
    }

    protected override FriendsStatsReceivedEventArgs GetSucceededArgs(ResponseOk responseOk) {
        PlayerStats[] stats = ((ResponseOk<PlayerStats[]>)responseOk).Content;
        // Only the number of friends is logged. The array is passed on as received, without
        // sorting or copying.
        Logger.Log($"Process GET FRIENDS STATS operation response. Friends Count {stats.Length}.", "NETWORKING");

        return new FriendsStatsReceivedEventArgs(stats);
    }
}
