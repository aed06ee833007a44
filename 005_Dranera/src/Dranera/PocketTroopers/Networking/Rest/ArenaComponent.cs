/*
 * Builds the raid requests: fetching the offered opponents, rerolling one of them, starting a raid
 * against one at a chosen location, and continuing the raid in progress. Each method logs under
 * "NETWORKING", joins Game.ServerUrl with a path under /api/battles/raid, and returns a new
 * operation. Every operation is built with the web client, the failure handler and the offers
 * synchronization handler inherited from MissionComponent.
 */
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.Unity.Common.Networking.Rest;

namespace Dranera.PocketTroopers.Networking.Rest
{
    /// <summary>
    /// Raids: the offered opponents, rerolling one of them, attacking one and fighting the raid.
    /// </summary>
    public sealed class ArenaComponent : MissionComponent, IArenaComponent
    {
        public ArenaComponent(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler)
            : base(webClient, operationsFailureHandler, offersSynchronizationHandler)
        {
        }

        /// <summary>
        /// No parameter goes into the address, so every call uses the same URL.
        /// </summary>
        public GetOpponentsOperation GetBattleOpponents()
        {
            Logger.Log("Create GET RAID OPPONENTS operation", "NETWORKING");
            var url = Game.ServerUrl + "/api/battles/raid/opponents";
            return new GetOpponentsOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, url);
        }

        public RerollRaidOpponentOperation RerollRaidOpponent(string opponentId)
        {
            Logger.Log($"Create REROLL RAID OPPONENT operation. Opponent ID: {opponentId}", "NETWORKING");
            // The opponent id goes between "opponents/" and "/reroll", so id "a1" gives
            // ".../raid/opponents/a1/reroll".
            var url = Game.ServerUrl + "/api/battles/raid/opponents/{0}/reroll";
            var uri = string.Format(url, opponentId);
            return new RerollRaidOpponentOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, uri);
        }

        public InitiateBattleOperation InitiateBattle(string opponentId, BattleLocationName locationName)
        {
            Logger.Log($"Create INITIATE RAID operation. Opponent ID: {opponentId}; Location: {locationName}", "NETWORKING");
            var url = Game.ServerUrl + "/api/battles/raid/initiate/{0}/{1}";
            // The placeholders are filled in order, opponent id first and then the location enum
            // written by its member name, giving ".../raid/initiate/{opponentId}/{location}".
            var uri = string.Format(url, opponentId, locationName);
            return new InitiateBattleOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, uri);
        }

        /// <summary>
        /// Overrides the MissionComponent method so that continuing goes to the raid path;
        /// defaultTargets, pairs of soldier identities, is passed unchanged to
        /// ContinueBattleOperation.
        /// </summary>
        public override ContinueBattleOperation ContinueMission(IEnumerable<KeyValuePair<SoldierIdentity, SoldierIdentity>> defaultTargets)
        {
            Logger.Log("Create CONTINUE RAID operation", "NETWORKING");
            var url = Game.ServerUrl + "/api/battles/raid/continue";
            return new ContinueBattleOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, url, defaultTargets);
        }
    }
}
