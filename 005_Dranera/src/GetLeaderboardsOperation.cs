/*
 * Fetches the global, rank and local leaderboards in one authorized GET and converts each list of
 * PlayerStatsDTO into PlayerStats. ToEntity numbers the entries by their place in the server's
 * list and parses the VK id from text into a number. A missing board yields an empty array, so the
 * event args always hold three arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Operations;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// Fetches the global, rank and local leaderboards with a GET. Each entry's place is its position
/// in the server's list, from 1.
/// </summary>
public sealed class GetLeaderboardsOperation : AuthorizedOperation<LeaderboardsReceivedEventArgs> {
    public GetLeaderboardsOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler,
        IOffersSynchronizationHandler offersSynchronizationHandler, string url)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url) {
        RestRequestType = RequestType.GET;
    }

    protected override Type GetResponseOkObjectType() {
        return typeof(ResponseOk<LeaderboardsDTO>);
    }

    protected override LeaderboardsReceivedEventArgs GetSucceededArgs(ResponseOk responseOk) {
        var leaderboards = ((ResponseOk<LeaderboardsDTO>)responseOk).Content;
        Logger.Log("Process GET LEADERBOARDS operation response.", "NETWORKING");

        return new LeaderboardsReceivedEventArgs(ToEntity(leaderboards.GlobalLeaderboard), ToEntity(leaderboards.RankLeaderboard), ToEntity(leaderboards.LocalLeaderboard));
    }

    private static PlayerStats[] ToEntity(IEnumerable<PlayerStatsDTO> leaderboard) {
        // A null board becomes an empty array instead of null, so readers need no null check.
        if (leaderboard == null) {
            return new PlayerStats[0];
        }

        // Select's index gives the place: the first entry gets Position 1 and the third gets 3, so
        // the list must arrive already ranked.
        return leaderboard.Select((dto, index) => {
            long vkId;
            // TryParse leaves vkId at 0 when VkId is null, empty or not a number, so such players
            // get VkId 0 without an exception.
            long.TryParse(dto.VkId, out vkId);
            return new PlayerStats {
                Position = index + 1,
                PlayerId = dto.PlayerId,
                PlayerName = dto.PlayerName,
                Country = dto.Country,
                BattlesWon = dto.BattlesWon,
                GameRating = dto.GameRating,
                FacebookId = dto.FacebookId,
                VkId = vkId,
                CampaignMissionId = dto.CampaignMissionId
            };
        }).ToArray();
    }
}
