/*
 * Logs in through GameCenter and connects or relinks a GameCenter identity, each call returning a
 * new operation aimed at a path under /api/account/gamecenter. Login needs a
 * SocialNetworkLoginData passed as LoginData and builds its operation without the offers handler;
 * connect and relink also pass the offers synchronization handler. Registration throws
 * NotSupportedException, so this component never creates accounts.
 */
using Dranera.Unity.Common.Core;
using Dranera.Unity.Common.Networking.Rest;
using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.Networking.Rest
{
    /// <summary>
    /// Authorize user through the following social service:
    ///     - GameCenter
    /// </summary>
    public sealed class GameCenterAuthorizationComponent : RestComponent, IAuthorizationComponent
    {
        /// <summary>
        /// Passed only to the connect and relink operations.
        /// </summary>
        private readonly IOffersSynchronizationHandler offersSynchronizationHandler;

        public GameCenterAuthorizationComponent(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler)
            : base(webClient, operationsFailureHandler)
        {
            AssertUtils.NotNull(offersSynchronizationHandler, "offersSynchronizationHandler");
            this.offersSynchronizationHandler = offersSynchronizationHandler;
        }

        private IPocketTroopsOperationsFailureHandler PocketTroopsOperationsFailureHandler
        {
            // The cast fails with InvalidCastException if the base handler holds another type.
            get { return (IPocketTroopsOperationsFailureHandler)OperationsFailureHandler; }
        }

        private Game Game
        {
            get { return GameContext.Game; }
        }

        public IAsyncOperation<LoginSucceededEventArgs> Login(LoginData data)
        {
            // A LoginData that is not a SocialNetworkLoginData throws InvalidCastException; a null
            // gets through the cast and throws NullReferenceException in the log.
            var gcData = (SocialNetworkLoginData)data;
            Logger.Log($"Create GameCenter LOGIN operation. Params: deviceId: {gcData.DeviceId}, Config version: {gcData.GameConfigurationStorage.ConfigVersion}", "NETWORKING");
            var url = Game.ServerUrl + "/api/account/gamecenter/login";
            return new LoginOperation(WebClient, PocketTroopsOperationsFailureHandler, gcData, url);
        }

        public IAsyncOperation<RegistrationSucceededEventArgs> Registration(RegistrationData data)
        {
            // Throws regardless of data.
            throw new System.NotSupportedException();
        }

        public IAsyncOperation<SocialNetworkConnectEventArgs> ConnectToSocialNetwork(SocialConnectData data)
        {
            Logger.Log($"Create GameCenter CONNECT operation.", "NETWORKING");
            var url = Game.ServerUrl + "/api/account/gamecenter/connect";
            // The data is handed over as given and not checked for null here.
            return new ConnectSocialNetworkOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, data, url);
        }

        public IAsyncOperation<SocialNetworkConnectEventArgs> RelinkSocialNetworkAccount(SocialConnectData data)
        {
            Logger.Log($"Create GameCenter Relink operation.", "NETWORKING");
            var url = Game.ServerUrl + "/api/account/gamecenter/relink";
            return new RelinkSocialNetworkOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, data, url);
        }
    }
}
