/*
 * Logs in through Facebook and connects or relinks Facebook to the current account, each method
 * building a new operation against a path under /api/account/facebook. Login takes the base
 * LoginData but needs a SocialNetworkLoginData, and its operation gets no offers handler, while
 * connect and relink also pass the offers synchronization handler. Registration is not offered and
 * throws NotSupportedException.
 */
using Dranera.Unity.Common.Core;
using Dranera.Unity.Common.Networking.Rest;
using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.Networking.Rest
{
    /// <summary>
    /// Authorize user through the following social service:
    ///     - FB
    /// </summary>
    public sealed class FacebookAuthorizationComponent : RestComponent, IAuthorizationComponent
    {
        /// <summary>
        /// Used only by connect and relink; login operations are built without it.
        /// </summary>
        private readonly IOffersSynchronizationHandler offersSynchronizationHandler;

        public FacebookAuthorizationComponent(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler)
            : base(webClient, operationsFailureHandler)
        {
            AssertUtils.NotNull(offersSynchronizationHandler, "offersSynchronizationHandler");
            this.offersSynchronizationHandler = offersSynchronizationHandler;
        }

        private IPocketTroopsOperationsFailureHandler PocketTroopsOperationsFailureHandler
        {
            // Throws InvalidCastException if the base handler is not the Pocket Troops type.
            get { return (IPocketTroopsOperationsFailureHandler)OperationsFailureHandler; }
        }

        private Game Game
        {
            get { return GameContext.Game; }
        }

        public IAsyncOperation<LoginSucceededEventArgs> Login(LoginData data)
        {
            // Explicit downcast: a plain LoginData throws InvalidCastException here, and a null
            // passes the cast but then fails in the log line below.
            var fbData = (SocialNetworkLoginData)data;
            Logger.Log($"Create FB LOGIN operation. Params: deviceId: {fbData.DeviceId}, Config version: {fbData.GameConfigurationStorage.ConfigVersion}", "NETWORKING");
            var url = Game.ServerUrl + "/api/account/facebook/login";
            return new LoginOperation(WebClient, PocketTroopsOperationsFailureHandler, fbData, url);
        }

        public IAsyncOperation<RegistrationSucceededEventArgs> Registration(RegistrationData data)
        {
            // Throws for every argument.
            throw new System.NotSupportedException();
        }

        public IAsyncOperation<SocialNetworkConnectEventArgs> ConnectToSocialNetwork(SocialConnectData data)
        {
            Logger.Log("Create FB CONNECT operation.", "NETWORKING");
            var url = Game.ServerUrl + "/api/account/facebook/connect";
            // Connect and relink differ only in endpoint and operation class; both pass the same
            // SocialConnectData unchanged.
            return new ConnectSocialNetworkOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, data, url);
        }

        public IAsyncOperation<SocialNetworkConnectEventArgs> RelinkSocialNetworkAccount(SocialConnectData data)
        {
            Logger.Log("Create FB Relink operation.", "NETWORKING");
            var url = Game.ServerUrl + "/api/account/facebook/relink";
            return new RelinkSocialNetworkOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, data, url);
        }
    }
}
