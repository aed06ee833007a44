/*
 * Builds the boss mission requests: starting a mission named by its id and continuing the boss
 * mission in progress. Both methods join Game.ServerUrl with a path under /api/battles/boss and
 * return operations built with the web client and handlers inherited from MissionComponent.
 */
using System.Collections.Generic;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.Unity.Common.Networking.Rest;

namespace Dranera.PocketTroopers.Networking.Rest
{
    /// <summary>
    /// Boss missions, each started by its mission id.
    /// </summary>
    public sealed class BossComponent : MissionComponent, IBossComponent
    {
        public BossComponent(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler)
            : base(webClient, operationsFailureHandler, offersSynchronizationHandler)
        {
        }

        public InitiateBossMissionOperation InitiateMission(string missionId)
        {
            Logger.Log($"Create INITIATE BOSS MISSION operation. Mission ID: {missionId}", "NETWORKING");
            var url = Game.ServerUrl + "/api/battles/boss/initiate/{0}";
            // Mission id "m5" gives ".../boss/initiate/m5"; the id is inserted as given.
            var uri = string.Format(url, missionId);
            return new InitiateBossMissionOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, uri);
        }

        /// <summary>
        /// Only the path differs from the other mission components' overrides; defaultTargets is
        /// passed through to ContinueBattleOperation untouched.
        /// </summary>
        public override ContinueBattleOperation ContinueMission(IEnumerable<KeyValuePair<SoldierIdentity, SoldierIdentity>> defaultTargets)
        {
            Logger.Log("Create CONTINUE BOSS MISSION operation", "NETWORKING");
            var url = Game.ServerUrl + "/api/battles/boss/continue";
            return new ContinueBattleOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, url, defaultTargets);
        }
    }
}
