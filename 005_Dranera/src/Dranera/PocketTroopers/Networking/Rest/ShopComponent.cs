/*
 * Turns shop requests into operations against the server. Every method logs the request, appends a
 * fixed path to the game's current server URL and fills in any ids or amounts with string.Format.
 * It then returns a new operation built from the shared web client, the narrowed failure handler
 * and the offers synchronization handler. No method waits for or reads a result; the operation
 * types decide how the request is sent and handled.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Utils;
using Dranera.Unity.Common.Core;
using Dranera.Unity.Common.Networking.Rest;

namespace Dranera.PocketTroopers.Networking.Rest
{
    /// <summary>
    /// Shop purchases on the server: store receipts, resource products and plain amounts of a
    /// resource.
    /// </summary>
    public class ShopComponent : RestComponent, IShopComponent
    {
        /// <summary>
        /// Passed unchanged to every operation built here; it is checked with AssertUtils.NotNull
        /// before it is stored.
        /// </summary>
        private readonly IOffersSynchronizationHandler offersSynchronizationHandler;

        public ShopComponent(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler)
            : base(webClient, operationsFailureHandler)
        {
            AssertUtils.NotNull(offersSynchronizationHandler, "offersSynchronizationHandler");
            this.offersSynchronizationHandler = offersSynchronizationHandler;
        }

        /// <summary>
        /// The constructor only takes an IPocketTroopsOperationsFailureHandler and gives that value
        /// to the base, so this cast expects to get back the type the operations need.
        /// </summary>
        private IPocketTroopsOperationsFailureHandler PocketTroopsOperationsFailureHandler
        {
            get { return (IPocketTroopsOperationsFailureHandler)OperationsFailureHandler; }
        }

        private Game Game
        {
            // Looked up on each access, so the server URL is whatever the game holds when the
            // operation is created.
            get { return GameContext.Game; }
        }

        /// <summary>
        /// The receipt data is sent as the body; the purchase context adds nothing to it.
        /// </summary>
        public ConfirmTransactionOperation ConfirmInAppPurchase(string data, IInAppPurchaseContext inAppPurchaseContext)
        {
            Logger.Log("Create confirm in-app purchase operation.", "NETWORKING");
            var url = Game.ServerUrl + "/api/shop/purchases/confirm";
            // The URL is fixed; data is the only per-call value and goes to the operation
            // unchanged.
            return new ConfirmTransactionOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, url, data);
        }

        public IAsyncOperation<ProductOperationEventArgs> BuyResourceProduct(string productId)
        {
            Logger.Log($"Create buy resource product operation. Params: productId: {productId}", "NETWORKING");
            var url = Game.ServerUrl + "/api/shop/products/{0}/buy";
            // productId is inserted as given, e.g. p1 gives <ServerUrl>/api/shop/products/p1/buy.
            var uri = string.Format(url, productId);
            return new BuyProductOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri);
        }

        public IAsyncOperation<PlayerResourcesEventArgs> BuyResource(int amount, ResourceType resourceType)
        {
            Logger.Log($"Create buy resource operation. Params: amount: {amount}, resourceType: {resourceType}", "NETWORKING");
            var url = Game.ServerUrl + "/api/shop/resources/{0}/buy/{1}";
            // The arguments go in the reverse order of the parameters: the resource type's name
            // fills {0} and amount fills {1}. So BuyResource(50, type) yields
            // <ServerUrl>/api/shop/resources/<type name>/buy/50.
            var uri = string.Format(url, resourceType, amount);
            return new BuyResourceOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri);
        }

        /// <summary>
        /// Adds real money (gold) to the player's balance.
        /// </summary>
        public IAsyncOperation<Money> AddRealMoney(int amount)
        {
            Logger.Log($"Create add real money operation. Params: amount: {amount}", "NETWORKING");
            var url = Game.ServerUrl + "/api/shop/realmoney/add/{0}";
            // Example: amount 100 gives <ServerUrl>/api/shop/realmoney/add/100, and the
            // operation's result is typed as Money.
            var uri = string.Format(url, amount);
            return new AddRealMoneyOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, uri);
        }
    }
}
