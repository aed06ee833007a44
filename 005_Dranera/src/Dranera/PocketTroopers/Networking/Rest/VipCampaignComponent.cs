/*
 * Builds the VIP campaign's battle operations on top of MissionComponent. It reuses members it
 * doesn't declare, such as WebClient, the failure handler, OffersSynchronizationHandler and Game,
 * instead of keeping its own. Each method logs, fills ids into a fixed path under
 * /api/battles/vipcampaign/ and returns a new operation. ContinueMission replaces the base version
 * so that continuing goes to the VIP campaign endpoint.
 */
using System.Collections.Generic;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.Unity.Common.Networking.Rest;

namespace Dranera.PocketTroopers.Networking.Rest
{
    /// <summary>
    /// The VIP campaign: missions started by id, rewards collected per campaign stage.
    /// </summary>
    public sealed class VipCampaignComponent : MissionComponent, IVipCampaignComponent
    {
        /// <summary>
        /// Adds nothing to the base constructor; all three dependencies are passed straight
        /// through.
        /// </summary>
        public VipCampaignComponent(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler)
            : base(webClient, operationsFailureHandler, offersSynchronizationHandler)
        {
        }

        public InitiateVipCampaignMissionOperation InitiateMission(string missionId)
        {
            Logger.Log($"Create INITIATE VIP CAMPAIGN MISSION operation. Mission ID: {missionId}", "NETWORKING");
            var url = Game.ServerUrl + "/api/battles/vipcampaign/initiate/{0}";
            // Example: mission m7 gives <ServerUrl>/api/battles/vipcampaign/initiate/m7.
            var uri = string.Format(url, missionId);
            return new InitiateVipCampaignMissionOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, uri);
        }

        public CollectVipCampaignRewardOperation CollectStageReward(string vipCampaignId, string stageId)
        {
            Logger.Log($"Create COLLECT VIP CAMPAIGN REWARD operation. Campaign ID: {vipCampaignId}; Stage ID: {stageId}", "NETWORKING");
            var url = Game.ServerUrl + "/api/battles/vipcampaign/{0}/stages/{1}/reward/collect";
            // The campaign id fills {0} and the stage id {1}, e.g.
            // <ServerUrl>/api/battles/vipcampaign/c1/stages/s2/reward/collect.
            var uri = string.Format(url, vipCampaignId, stageId);
            return new CollectVipCampaignRewardOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, uri);
        }

        public override ContinueBattleOperation ContinueMission(IEnumerable<KeyValuePair<SoldierIdentity, SoldierIdentity>> defaultTargets)
        {
            Logger.Log("Create CONTINUE VIP CAMPAIGN MISSION operation", "NETWORKING");
            // No mission id goes in this URL. defaultTargets, pairs of soldier identities, are
            // passed to the operation as given.
            var url = Game.ServerUrl + "/api/battles/vipcampaign/continue";
            return new ContinueBattleOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, url, defaultTargets);
        }
    }
}
