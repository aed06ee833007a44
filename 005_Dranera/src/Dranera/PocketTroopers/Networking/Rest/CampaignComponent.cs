/*
 * Builds the campaign requests: starting the campaign mission, collecting a stage reward, and
 * continuing the campaign mission in progress. Each method joins Game.ServerUrl with a fixed path
 * under /api/battles/campaign, so none of them takes an id, and each returns an operation built
 * with the web client and handlers inherited from MissionComponent.
 */
using System.Collections.Generic;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.Unity.Common.Networking.Rest;

namespace Dranera.PocketTroopers.Networking.Rest
{
    /// <summary>
    /// The campaign: the server starts the player's current mission; stage rewards are collected
    /// once a stage is completed.
    /// </summary>
    public sealed class CampaignComponent : MissionComponent, ICampaignComponent
    {
        public CampaignComponent(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler)
            : base(webClient, operationsFailureHandler, offersSynchronizationHandler)
        {
        }

        /// <summary>
        /// Unlike the boss, farm and ladder components, no mission id goes into the path; the
        /// request itself names no mission.
        /// </summary>
        public InitiateCampaignMissionOperation InitiateMission()
        {
            Logger.Log("Create INITIATE CAMPAIGN MISSION operation", "NETWORKING");
            var url = Game.ServerUrl + "/api/battles/campaign/initiate";
            return new InitiateCampaignMissionOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, url);
        }

        /// <summary>
        /// Also takes no arguments; the fixed path ".../campaign/stagereward/collect" is the whole
        /// request address.
        /// </summary>
        public CollectCampaignStageRewardOperation CollectCampaignStageReward()
        {
            Logger.Log("Create COLLECT CAMPAIGN STAGE REWARD operation", "NETWORKING");
            var url = Game.ServerUrl + "/api/battles/campaign/stagereward/collect";
            return new CollectCampaignStageRewardOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, url);
        }

        /// <summary>
        /// Continues through ".../campaign/continue", passing defaultTargets unchanged to the same
        /// ContinueBattleOperation type the other mission components use.
        /// </summary>
        public override ContinueBattleOperation ContinueMission(IEnumerable<KeyValuePair<SoldierIdentity, SoldierIdentity>> defaultTargets)
        {
            Logger.Log("Create CONTINUE CAMPAIGN MISSION operation", "NETWORKING");
            var url = Game.ServerUrl + "/api/battles/campaign/continue";
            return new ContinueBattleOperation(WebClient, PocketTroopsOperationsFailureHandler, OffersSynchronizationHandler, url, defaultTargets);
        }
    }
}
