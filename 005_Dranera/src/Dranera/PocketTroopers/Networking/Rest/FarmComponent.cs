/*
 * Builds the farm mission requests: starting a mission by id, synchronizing the missions on offer
 * into a FarmSummaryStorage, and continuing the farm mission in progress. Each method joins
 * Game.ServerUrl with a path under /api/battles/farm and returns an operation built with the web
 * client and handlers inherited from MissionComponent.
 */
using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.Unity.Common.Networking.Rest;

namespace Dranera.PocketTroopers.Networking.Rest
{
    /// <summary>
    /// Farm missions: started by mission id; the missions on offer are synchronized into the farm
    /// summary storage.
    /// </summary>
    public sealed class FarmComponent : MissionComponent, IFarmComponent
    {
        public FarmComponent(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler)
            : base(webClient, operationsFailureHandler, offersSynchronizationHandler)
        {
        }

        public InitiateFarmMissionOperation InitiateMission(string missionId)
        {
            Logger.Log($"Create INITIATE FARM MISSION operation. Mission ID: {missionId}", "NETWORKING");
            var url = Game.ServerUrl + "/api/battles/farm/initiate/{0}";
            // Mission id "f3" gives ".../farm/initiate/f3"; the id is inserted as given.
            var uri = string.Format(url, missionId);
            return new InitiateFarmMissionOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, uri);
        }

        /// <summary>
        /// Unlike the daily boss version, this returns the interface
        /// IAsyncOperation&lt;EventArgs&gt;, so its callers get no farm data in the result
        /// arguments; the storage is handed to SynchronizeFarmOperation.
        /// </summary>
        public IAsyncOperation<EventArgs> Synchronize(FarmSummaryStorage farmSummaryStorage)
        {
            Logger.Log("Create SYNCHRONIZE FARM operation", "NETWORKING");
            var url = Game.ServerUrl + "/api/battles/farm/synchronize";
            return new SynchronizeFarmOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, url, farmSummaryStorage);
        }

        /// <summary>
        /// Continues through ".../farm/continue", passing defaultTargets unchanged to
        /// ContinueBattleOperation.
        /// </summary>
        public override ContinueBattleOperation ContinueMission(IEnumerable<KeyValuePair<SoldierIdentity, SoldierIdentity>> defaultTargets)
        {
            Logger.Log("Create CONTINUE FARM MISSION operation", "NETWORKING");
            var url = Game.ServerUrl + "/api/battles/farm/continue";
            return new ContinueBattleOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, url, defaultTargets);
        }
    }
}
