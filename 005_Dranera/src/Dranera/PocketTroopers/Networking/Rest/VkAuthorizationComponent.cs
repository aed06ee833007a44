/*
 * Logs in through VK and connects or relinks a VK account, building each operation against a path
 * under /api/account/vk. Login needs its LoginData to be a SocialNetworkLoginData and builds the
 * operation without the offers handler, while connect and relink also pass the offers
 * synchronization handler. Registration throws NotSupportedException, so this component only works
 * with existing accounts.
 */
using Dranera.Unity.Common.Core;
using Dranera.Unity.Common.Networking.Rest;
using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.Networking.Rest
{
    /// <summary>
    /// Authorize user through the following social service:
    ///     - VK
    /// </summary>
    public sealed class VkAuthorizationComponent : RestComponent, IAuthorizationComponent
    {
        /// <summary>
        /// Passed to the connect and relink operations only.
        /// </summary>
        private readonly IOffersSynchronizationHandler offersSynchronizationHandler;

        public VkAuthorizationComponent(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler)
            : base(webClient, operationsFailureHandler)
        {
            AssertUtils.NotNull(offersSynchronizationHandler, "offersSynchronizationHandler");
            this.offersSynchronizationHandler = offersSynchronizationHandler;
        }

        private IPocketTroopsOperationsFailureHandler PocketTroopsOperationsFailureHandler
        {
            // Throws InvalidCastException if the base handler holds a different type.
            get { return (IPocketTroopsOperationsFailureHandler)OperationsFailureHandler; }
        }

        private Game Game
        {
            get { return GameContext.Game; }
        }

        public IAsyncOperation<LoginSucceededEventArgs> Login(LoginData data)
        {
            // Any LoginData that is not a SocialNetworkLoginData throws InvalidCastException; a
            // null passes the cast and then fails in the log below.
            var vk = (SocialNetworkLoginData)data;
            Logger.Log($"Create VK LOGIN operation. Params: deviceId: {vk.DeviceId}, Config version: {vk.GameConfigurationStorage.ConfigVersion}", "NETWORKING");
            var url = Game.ServerUrl + "/api/account/vk/login";
            return new LoginOperation(WebClient, PocketTroopsOperationsFailureHandler, vk, url);
        }

        public IAsyncOperation<RegistrationSucceededEventArgs> Registration(RegistrationData data)
        {
            // Throws whatever data is passed.
            throw new System.NotSupportedException();
        }

        public IAsyncOperation<SocialNetworkConnectEventArgs> ConnectToSocialNetwork(SocialConnectData data)
        {
            Logger.Log($"Create VK CONNECT operation.", "NETWORKING");
            var url = Game.ServerUrl + "/api/account/vk/connect";
            // The data is not checked here and goes to the operation unchanged, as it does for
            // relink.
            return new ConnectSocialNetworkOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, data, url);
        }

        public IAsyncOperation<SocialNetworkConnectEventArgs> RelinkSocialNetworkAccount(SocialConnectData data)
        {
            Logger.Log($"Create VK Relink operation.", "NETWORKING");
            var url = Game.ServerUrl + "/api/account/vk/relink";
            return new RelinkSocialNetworkOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, data, url);
        }
    }
}
