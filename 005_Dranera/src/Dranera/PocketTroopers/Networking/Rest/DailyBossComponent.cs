/*
 * Builds the daily boss requests: starting a stage of a boss, synchronizing the bosses on offer
 * into a DailyBossSummaryStorage, and continuing the daily boss mission in progress. Each method
 * joins Game.ServerUrl with a path under /api/battles/dailyboss and returns an operation built
 * with the web client and handlers inherited from MissionComponent.
 */
using System.Collections.Generic;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.Unity.Common.Networking.Rest;

namespace Dranera.PocketTroopers.Networking.Rest
{
    /// <summary>
    /// Daily bosses: a stage of a boss is started by boss id and stage index; the bosses on offer
    /// are synchronized into the daily boss summary storage.
    /// </summary>
    public sealed class DailyBossComponent : MissionComponent, IDailyBossComponent
    {
        public DailyBossComponent(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler)
            : base(webClient, operationsFailureHandler, offersSynchronizationHandler)
        {
        }

        public InitiateDailyBossMissionOperation InitiateMission(string dailyBossId, int stageIndex)
        {
            Logger.Log($"Create INITIATE DAILY BOSS MISSION operation. Boss ID: {dailyBossId}; Stage: {stageIndex}", "NETWORKING");
            var url = Game.ServerUrl + "/api/battles/dailyboss/initiate/{0}/{1}";
            // The boss id and the stage index fill two segments in that order, so stage index 2
            // gives ".../dailyboss/initiate/{bossId}/2".
            var uri = string.Format(url, dailyBossId, stageIndex);
            return new InitiateDailyBossMissionOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, uri);
        }

        public SynchronizeDailyBossMissionsOperation Synchronize(DailyBossSummaryStorage dailyBossSummaryStorage)
        {
            Logger.Log("Create SYNCHRONIZE DAILY BOSS MISSIONS operation", "NETWORKING");
            var url = Game.ServerUrl + "/api/battles/dailyboss/synchronize";
            // The storage object is handed to the operation with a fixed URL; this method itself
            // reads and writes nothing in it.
            return new SynchronizeDailyBossMissionsOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, url, dailyBossSummaryStorage);
        }

        /// <summary>
        /// Continues through ".../dailyboss/continue" and passes defaultTargets unchanged.
        /// </summary>
        public override ContinueBattleOperation ContinueMission(IEnumerable<KeyValuePair<SoldierIdentity, SoldierIdentity>> defaultTargets)
        {
            Logger.Log("Create CONTINUE DAILY BOSS MISSION operation", "NETWORKING");
            var url = Game.ServerUrl + "/api/battles/dailyboss/continue";
            return new ContinueBattleOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, url, defaultTargets);
        }
    }
}
