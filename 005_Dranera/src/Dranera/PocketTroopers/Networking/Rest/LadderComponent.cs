/*
 * Builds the ladder requests: starting a ladder's mission, fetching its leaderboard, and
 * continuing the ladder mission in progress. The ladder id names both the mission and the
 * leaderboard. Each method joins Game.ServerUrl with a path and returns an operation built with
 * the web client and handlers inherited from MissionComponent.
 */
using System.Collections.Generic;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.Unity.Common.Core;
using Dranera.Unity.Common.Networking.Rest;

namespace Dranera.PocketTroopers.Networking.Rest
{
    /// <summary>
    /// Ladders: a ladder's mission and its leaderboard are both named by the ladder id.
    /// </summary>
    public sealed class LadderComponent : MissionComponent, ILadderComponent
    {
        public LadderComponent(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler)
            : base(webClient, operationsFailureHandler, offersSynchronizationHandler)
        {
        }

        public InitiateLadderMissionOperation InitiateMission(string ladderId)
        {
            Logger.Log($"Create INITIATE LADDER MISSION operation. Ladder ID: {ladderId}", "NETWORKING");
            var url = Game.ServerUrl + "/api/battles/ladder/initiate/{0}";
            // Ladder id "l1" gives ".../battles/ladder/initiate/l1".
            var uri = string.Format(url, ladderId);
            return new InitiateLadderMissionOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, uri);
        }

        public IAsyncOperation<LadderLeaderboardReceivedEventArgs> GetLeaderboard(string ladderId)
        {
            Logger.Log($"Create GET LADDER LEADERBOARD operation. Ladder ID: {ladderId}", "NETWORKING");
            // The leaderboard lives under /api/ladders, not under /api/battles like the mission
            // requests.
            var url = Game.ServerUrl + "/api/ladders/{0}/leaderboard";
            var uri = string.Format(url, ladderId);
            return new GetLadderLeaderboardOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, uri);
        }

        /// <summary>
        /// Continues through ".../battles/ladder/continue"; defaultTargets is passed through
        /// unchanged.
        /// </summary>
        public override ContinueBattleOperation ContinueMission(IEnumerable<KeyValuePair<SoldierIdentity, SoldierIdentity>> defaultTargets)
        {
            Logger.Log("Create CONTINUE LADDER MISSION operation", "NETWORKING");
            var url = Game.ServerUrl + "/api/battles/ladder/continue";
            return new ContinueBattleOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, url, defaultTargets);
        }
    }
}
