/*
 * Creates REST operations for past battles: fetching battle reports, replaying a battle,
 * collecting a defense reward, loading a single opponent, and starting and continuing a revenge
 * battle. It builds on MissionComponent, which supplies Game, the failure handler and the offers
 * synchronization handler, and adds only the URLs and operation types. The revenge flow pairs
 * InitiateRevenge, which puts the battle id in the path, with the overridden ContinueMission,
 * which has no id in its URL and sends the default target pairs instead.
 */
using System.Collections.Generic;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.Unity.Common.Core;
using Dranera.Unity.Common.Networking.Rest;

namespace Dranera.PocketTroopers.Networking.Rest
{
    /// <summary>
    /// Sealed; it overrides ContinueMission so that continuing goes to the revenge endpoint.
    /// </summary>
    public sealed class BattlesHistoryComponent : MissionComponent, IBattlesHistoryComponent
    {
        private readonly IOffersSynchronizationHandler offersSynchronizationHandler;

        /// <summary>
        /// All three collaborators go to the MissionComponent constructor; the methods below use
        /// the inherited OffersSynchronizationHandler property.
        /// </summary>
        public BattlesHistoryComponent(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler)
            : base(webClient, operationsFailureHandler, offersSynchronizationHandler)
        {
        }

        public IAsyncOperation<BattlesReportsReceivedEventArgs> GetBattlesReports()
        {
            Logger.Log("Create GET BATTLES' REPORTS operation", "NETWORKING");
            var url = Game.ServerUrl + "/api/notifications/battleReports";
            // Takes no argument, so the URL is used unformatted.
            return new GetBattlesReportsOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, url);
        }

        public IAsyncOperation<BattleData> ReplayBattle(string battleId)
        {
            Logger.Log($"Create REPLAY BATTLE UP operation. Battle ID: {battleId}", "NETWORKING");
            var url = Game.ServerUrl + "/api/battles/replay/{0}";
            // battleId is a string inserted into the path as given, with no URL escaping; a null
            // id formats as an empty segment.
            var uri = string.Format(url, battleId);
            return new ReplayBattleOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, uri);
        }

        public IAsyncOperation<PlayerResourcesEventArgs> CollectDefenseReward(string battleId)
        {
            Logger.Log("Create CollectDefenseReward operation.", "NETWORKING");
            var url = Game.ServerUrl + "/api/battles/defensereward/collect/{0}";
            var uri = string.Format(url, battleId);
            return new CollectDefenseRewardOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, uri);
        }

        /// <summary>
        /// Returns the concrete operation type rather than the interface, so callers can reach
        /// members specific to GetOpponentOperation.
        /// </summary>
        public GetOpponentOperation GetOpponent(string opponentId)
        {
            Logger.Log($"Create request to TAKE SINGLE OPPONENT with id {opponentId}", "NETWORKING");
            var url = Game.ServerUrl + "/api/players/opponent/{0}";
            var uri = string.Format(url, opponentId);
            return new GetOpponentOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, uri);
        }

        public InitiateRevengeOperation InitiateRevenge(string battleId)
        {
            Logger.Log($"Create INITIATE REVENGE operation. Battle ID: {battleId}", "NETWORKING");
            var url = Game.ServerUrl + "/api/battles/revenge/initiate/{0}";
            // Uses the same string-id formatting as ReplayBattle, so the same escaping and null
            // rules apply.
            var uri = string.Format(url, battleId);
            return new InitiateRevengeOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, uri);
        }

        public override ContinueBattleOperation ContinueMission(IEnumerable<KeyValuePair<SoldierIdentity, SoldierIdentity>> defaultTargets)
        {
            Logger.Log("Create CONTINUE REVENGE operation", "NETWORKING");
            var url = Game.ServerUrl + "/api/battles/revenge/continue";
            // The defaultTargets pairs are passed on unchanged and not enumerated here.
            return new ContinueBattleOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, url, defaultTargets);
        }
    }
}
