/*
 * Builds the player's own requests: leaderboards, inbox messages and their collection, tutorial
 * progress, VIP subscription, army name, progress reset, GDPR, language and offers. Each method
 * logs under "NETWORKING", forms a path from Game.ServerUrl, and returns a new operation built
 * with the shared web client, the failure handler and the offers synchronization handler. Several
 * requests that return only EventArgs share UpdatePlayerOperation and differ only in their URL.
 * SynchronizeOffers is the request that OffersSynchronizationHandler.Synchronize fetches from the
 * component container and sends.
 */
using System;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Utils;
using Dranera.Unity.Common.Core;
using Dranera.Unity.Common.Networking.Rest;

namespace Dranera.PocketTroopers.Networking.Rest
{
    /// <summary>
    /// The player's own requests: leaderboards, inbox, tutorial progress, VIP subscription, army
    /// name, progress reset, GDPR, language and offers.
    /// </summary>
    public sealed class PlayerComponent : RestComponent, IPlayerComponent
    {
        /// <summary>
        /// Passed to every operation here, including the SynchronizeOffersOperation the handler
        /// itself requests.
        /// </summary>
        private readonly IOffersSynchronizationHandler offersSynchronizationHandler;

        public PlayerComponent(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler)
            : base(webClient, operationsFailureHandler)
        {
            // Checked once here, because every operation built later receives this handler.
            AssertUtils.NotNull(offersSynchronizationHandler, "offersSynchronizationHandler");
            this.offersSynchronizationHandler = offersSynchronizationHandler;
        }

        private IPocketTroopsOperationsFailureHandler PocketTroopsOperationsFailureHandler
        {
            // Relies on OperationsFailureHandler being the IPocketTroopsOperationsFailureHandler
            // given to the constructor; the explicit cast throws InvalidCastException otherwise.
            get { return (IPocketTroopsOperationsFailureHandler)OperationsFailureHandler; }
        }

        private Game Game
        {
            // Looked up on every access, so each operation takes the ServerUrl current when it is
            // created.
            get { return GameContext.Game; }
        }

        public IAsyncOperation<LeaderboardsReceivedEventArgs> GetLeaderboards()
        {
            Logger.Log("Create GET LEADERBOARDS operation.", "NETWORKING");
            var url = Game.ServerUrl + "/api/players/leaderboards";
            return new GetLeaderboardsOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, url);
        }

        public IAsyncOperation<InboxMessagesReceivedEventArgs> GetInboxMessages()
        {
            Logger.Log("Create GET INBOX MESSAGES operation.", "NETWORKING");
            // Unlike most requests here, the inbox lives under /api/notifications and not under
            // /api/players.
            var url = Game.ServerUrl + "/api/notifications/inbox";
            return new GetInboxMessagesOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, url);
        }

        public IAsyncOperation<EventArgs> UpdateTutorialProgress(string completedPart)
        {
            Logger.Log($"Create UPDATE TUTORIAL PROGRESS operation. Part: {completedPart}", "NETWORKING");
            // The completed part is inserted as given, unescaped, into the segment after
            // "tutorial/".
            var url = string.Format(Game.ServerUrl + "/api/players/tutorial/{0}", completedPart);
            return new UpdatePlayerOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, url);
        }

        public IAsyncOperation<EventArgs> UpdateContextTutorialProgress(string completedPart)
        {
            Logger.Log($"Create UPDATE CONTEXT TUTORIAL PROGRESS operation. Part: {completedPart}", "NETWORKING");
            // Same as UpdateTutorialProgress but under "contexttutorial/", so the two tutorial
            // tracks are recorded apart.
            var url = string.Format(Game.ServerUrl + "/api/players/contexttutorial/{0}", completedPart);
            return new UpdatePlayerOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, url);
        }

        public IAsyncOperation<CollectNotificationEventArgs> CollectInboxNotification(string notificationId)
        {
            Logger.Log($"Create COLLECT NOTIFICATION operation. Notification id: {notificationId}", "NETWORKING");
            // Collects one notification by id, for example the NotificationId carried by a
            // LadderResultInboxItemData.
            var url = string.Format(Game.ServerUrl + "/api/notifications/{0}/collect", notificationId);
            return new CollectNotificationOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, url);
        }

        public IAsyncOperation<CollectNotificationEventArgs> CollectAllInboxNotifications()
        {
            Logger.Log("Create COLLECT ALL NOTIFICATIONS operation.", "NETWORKING");
            // Shares CollectNotificationOperation with the single collect, so both calls report
            // through CollectNotificationEventArgs.
            var url = Game.ServerUrl + "/api/notifications/collectall";
            return new CollectNotificationOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, url);
        }

        public IAsyncOperation<VipSubscriptionEventArgs> AddVipSubscription(string subscriptionId)
        {
            Logger.Log($"Create ADD VIP SUBSCRIPTION operation. Subscription id: {subscriptionId}", "NETWORKING");
            var url = string.Format(Game.ServerUrl + "/api/players/vipsubscription/{0}", subscriptionId);
            // Sent as PUT with the subscription id in the path; SynchronizeVipSubscription uses
            // the same base path as GET without an id.
            return new VipSubscriptionOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, RequestType.PUT, url);
        }

        public IAsyncOperation<VipSubscriptionEventArgs> SynchronizeVipSubscription()
        {
            Logger.Log("Create SYNCHRONIZE VIP SUBSCRIPTION operation.", "NETWORKING");
            var url = Game.ServerUrl + "/api/players/vipsubscription";
            // The only request here that passes RequestType.GET; it names no subscription.
            return new VipSubscriptionOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, RequestType.GET, url);
        }

        public IAsyncOperation<ValidateNameResult> ValidateName(string name)
        {
            Logger.Log($"Create VALIDATE NAME operation. Name: {name}", "NETWORKING");
            // The name is escaped with Uri.EscapeDataString, so "Red Army" becomes "Red%20Army"
            // and a slash becomes "%2F", keeping the name in one path segment.
            var url = string.Format(Game.ServerUrl + "/api/players/name/{0}/validate", Uri.EscapeDataString(name));
            return new ValidateNameOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, url);
        }

        public IAsyncOperation<PlayerNameChangedEventArgs> ChangeName(string name)
        {
            Logger.Log($"Create CHANGE NAME operation. Name: {name}", "NETWORKING");
            // Escaped in the same way as in ValidateName; the path lacks "/validate", and the
            // result type is PlayerNameChangedEventArgs.
            var url = string.Format(Game.ServerUrl + "/api/players/name/{0}", Uri.EscapeDataString(name));
            return new ChangeNameOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, url);
        }

        public IAsyncOperation<EventArgs> ResetGameProgress()
        {
            Logger.Log("Create RESET GAME PROGRESS operation.", "NETWORKING");
            // Reset and decline use the same UpdatePlayerOperation; they differ only by the
            // "/decline" suffix.
            var url = Game.ServerUrl + "/api/players/progress/reset";
            return new UpdatePlayerOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, url);
        }

        public IAsyncOperation<EventArgs> DeclineGameProgressReset()
        {
            Logger.Log("Create DECLINE GAME PROGRESS RESET operation.", "NETWORKING");
            var url = Game.ServerUrl + "/api/players/progress/reset/decline";
            return new UpdatePlayerOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, url);
        }

        public IAsyncOperation<EventArgs> AcceptGDPR()
        {
            Logger.Log("Create ACCEPT GDPR operation.", "NETWORKING");
            // Takes no arguments; the fixed path records the acceptance.
            var url = Game.ServerUrl + "/api/players/gdpr/accept";
            return new UpdatePlayerOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, url);
        }

        public IAsyncOperation<EventArgs> ChangeGameLanguage(string language)
        {
            Logger.Log($"Create CHANGE GAME LANGUAGE operation. Language: {language}", "NETWORKING");
            // The language string is inserted unescaped, as given, into the segment after
            // "language/".
            var url = string.Format(Game.ServerUrl + "/api/players/language/{0}", language);
            return new UpdatePlayerOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, url);
        }

        public IAsyncOperation<OffersEventArgs> SynchronizeOffers()
        {
            Logger.Log("Create SYNCHRONIZE OFFERS operation.", "NETWORKING");
            // If an answer to this operation asks for another synchronization while this one runs,
            // the handler's isSynchronizing flag makes that call return at once.
            var url = Game.ServerUrl + "/api/players/offers";
            return new SynchronizeOffersOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, url);
        }
    }
}
