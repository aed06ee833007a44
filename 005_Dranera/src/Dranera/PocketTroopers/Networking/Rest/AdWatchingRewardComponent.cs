/*
 * Builds the server requests that claim the reward for a watched ad, with one public method per
 * reward kind. Each public method only picks a reward path, such as "vip" or "soldiers/{id}/heal",
 * and hands it with the provider to CreateOperation. CreateOperation logs the request, joins
 * Game.ServerUrl with the provider and the path, and returns a new ApplyAdRewardOperation. Every
 * operation shares the web client, the failure handler and the offers synchronization handler
 * given to the constructor. These methods only construct the operation;
 * OffersSynchronizationHandler shows the pattern of attaching Succeeded and Failed and then
 * calling Send.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Utils;
using Dranera.Unity.Common.Core;
using Dranera.Unity.Common.Networking.Rest;

namespace Dranera.PocketTroopers.Networking.Rest
{
    /// <summary>
    /// Claims the rewards for watched ads; every claim names the ads provider that served the ad.
    /// </summary>
    public class AdWatchingRewardComponent : RestComponent, IAdWatchingRewardComponent
    {
        /// <summary>
        /// Only passed on to each ApplyAdRewardOperation; this class makes no other use of it.
        /// </summary>
        private readonly IOffersSynchronizationHandler offersSynchronizationHandler;

        public AdWatchingRewardComponent(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler)
            : base(webClient, operationsFailureHandler)
        {
            // Checked once here, because every operation built later receives this same handler.
            AssertUtils.NotNull(offersSynchronizationHandler, "offersSynchronizationHandler");
            this.offersSynchronizationHandler = offersSynchronizationHandler;
        }

        /// <summary>
        /// The constructor accepts only an IPocketTroopsOperationsFailureHandler and hands it to
        /// the base. This cast relies on OperationsFailureHandler still being that object, and it
        /// throws InvalidCastException if it is not.
        /// </summary>
        private IPocketTroopsOperationsFailureHandler PocketTroopsOperationsFailureHandler
        {
            get { return (IPocketTroopsOperationsFailureHandler)OperationsFailureHandler; }
        }

        /// <summary>
        /// Read from GameContext on every access, so each operation uses the ServerUrl current when
        /// it is created, not when this component was built.
        /// </summary>
        private Game Game
        {
            get { return GameContext.Game; }
        }

        public IAsyncOperation<ApplyAdRewardEventArgs> ReceiveAdWatchingTrainSoldierReward(string soldierId, AdsProviderType providerType)
        {
            // The soldier id fills one path segment as given, so id "17" gives the reward path
            // "soldiers/17/train".
            return CreateOperation(providerType, string.Format("soldiers/{0}/train", soldierId));
        }

        public IAsyncOperation<ApplyAdRewardEventArgs> ReceiveAdWatchingHealSoldierReward(string soldierId, AdsProviderType providerType)
        {
            return CreateOperation(providerType, string.Format("soldiers/{0}/heal", soldierId));
        }

        public IAsyncOperation<ApplyAdRewardEventArgs> ReceiveAdWatchingGenerateRookiesReward(AdsProviderType providerType)
        {
            return CreateOperation(providerType, "rookies/generate");
        }

        public IAsyncOperation<ApplyAdRewardEventArgs> ReceiveAdWatchingVipSubscriptionReward(AdsProviderType providerType)
        {
            return CreateOperation(providerType, "vip");
        }

        /// <summary>
        /// The resource type and amount go into the path as given; the server reads them.
        /// </summary>
        public IAsyncOperation<ApplyAdRewardEventArgs> ReceiveAdWatchingResourceReward(string resourceType, string resourceAmount, AdsProviderType providerType)
        {
            // The type and the amount become two separate segments after "resources/", and the
            // amount travels as text, not as a number.
            return CreateOperation(providerType, string.Format("resources/{0}/{1}", resourceType, resourceAmount));
        }

        public IAsyncOperation<ApplyAdRewardEventArgs> ReceiveAdWatchingBattleConsumableReward(string battleConsumableName, AdsProviderType providerType)
        {
            // The consumable name fills the single segment after "consumables/".
            return CreateOperation(providerType, string.Format("consumables/{0}", battleConsumableName));
        }

        public IAsyncOperation<ApplyAdRewardEventArgs> ReceiveAdWatchingBattleBonusReward(AdsProviderType providerType)
        {
            return CreateOperation(providerType, "battlebonus");
        }

        public IAsyncOperation<ApplyAdRewardEventArgs> ReceiveAdWatchingGradeUpSoldierReward(AdsProviderType providerType)
        {
            return CreateOperation(providerType, "soldiers/gradeup");
        }

        public IAsyncOperation<ApplyAdRewardEventArgs> ReceiveAdWatchingGradeUpSkillReward(AdsProviderType providerType)
        {
            return CreateOperation(providerType, "skills/gradeup");
        }

        /// <summary>
        /// Every reward is claimed at "/api/ads/{provider}/{reward}", e.g.
        /// "/api/ads/TapJoy/soldiers/12/heal".
        /// </summary>
        private IAsyncOperation<ApplyAdRewardEventArgs> CreateOperation(AdsProviderType providerType, string reward)
        {
            Logger.Log($"Create apply ad reward operation. Params: provider: {providerType}, reward: {reward}", "NETWORKING");
            var url = Game.ServerUrl + "/api/ads/{0}/{1}";
            // One string.Format call fills both placeholders. The provider enum is written by its
            // member name, and the reward path fills {1} whole, slashes included, so one
            // placeholder can span several path segments.
            var uri = string.Format(url, providerType, reward);
            return new ApplyAdRewardOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri);
        }
    }
}
