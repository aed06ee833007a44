/*
 * Builds the chest requests: supplying chests from a chest provider, buying a chest from a
 * provider, and opening a chest of a given quality. Each method logs under "NETWORKING", joins
 * Game.ServerUrl with a path under /api/chests, and returns a new operation. Every operation
 * shares the web client, the failure handler and the offers synchronization handler given to the
 * constructor.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Utils;
using Dranera.Unity.Common.Core;
using Dranera.Unity.Common.Networking.Rest;

namespace Dranera.PocketTroopers.Networking.Rest
{
    /// <summary>
    /// Chests on the server: a chest provider supplies chests, a chest is bought from a provider,
    /// and chests are opened by quality.
    /// </summary>
    public class ChestComponent : RestComponent, IChestComponent
    {
        /// <summary>
        /// Only passed on to each chest operation built here.
        /// </summary>
        private readonly IOffersSynchronizationHandler offersSynchronizationHandler;

        public ChestComponent(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler)
            : base(webClient, operationsFailureHandler)
        {
            // Checked once here, because each operation built later receives this handler.
            AssertUtils.NotNull(offersSynchronizationHandler, "offersSynchronizationHandler");
            this.offersSynchronizationHandler = offersSynchronizationHandler;
        }

        private IPocketTroopsOperationsFailureHandler PocketTroopsOperationsFailureHandler
        {
            // Relies on OperationsFailureHandler being the IPocketTroopsOperationsFailureHandler
            // passed to the constructor; an explicit interface cast throws InvalidCastException
            // otherwise.
            get { return (IPocketTroopsOperationsFailureHandler)OperationsFailureHandler; }
        }

        private Game Game
        {
            // Looked up on each access, so the server address is taken when an operation is
            // created.
            get { return GameContext.Game; }
        }

        public IAsyncOperation<ChestSuppliedEventArgs> SupplyChests(string chestProviderId)
        {
            Logger.Log($"Create supply chests operation. Params: chestProviderId: {chestProviderId}", "NETWORKING");
            var url = Game.ServerUrl + "/api/chests/providers/{0}/supply";
            // The provider id fills the segment after "providers/", as in
            // ".../chests/providers/{id}/supply".
            var uri = string.Format(url, chestProviderId);
            return new SupplyChestsOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri);
        }

        public IAsyncOperation<CollectRewardOperationEventArgs> OpenChest(ChestQuality chestQuality)
        {
            Logger.Log($"Create open chest operation. Params: chestQuality: {chestQuality}", "NETWORKING");
            var url = Game.ServerUrl + "/api/chests/{0}/open";
            // The quality enum is written by its member name, so opening is addressed by quality,
            // not by a chest id.
            var uri = string.Format(url, chestQuality);
            return new OpenChestOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri);
        }

        public IAsyncOperation<ChestOperationEventArgs> BuyChest(string chestProviderId)
        {
            Logger.Log($"Create buy chest operation. Params: chestProviderId: {chestProviderId}", "NETWORKING");
            var url = Game.ServerUrl + "/api/chests/providers/{0}/buy";
            // Uses the same provider path as SupplyChests with "/buy" in place of "/supply", and
            // returns a different operation type.
            var uri = string.Format(url, chestProviderId);
            return new BuyChestOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri);
        }
    }
}
