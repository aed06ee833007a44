/*
 * Logs in through Google Play and connects or relinks a Google account, building each operation
 * against a path under /api/account/google. Login expects its LoginData to be a
 * SocialNetworkLoginData and creates the operation without the offers handler; connect and relink
 * pass the offers synchronization handler as well. Registration throws NotSupportedException, so
 * this component never creates new accounts.
 */
using Dranera.Unity.Common.Core;
using Dranera.Unity.Common.Networking.Rest;
using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.Networking.Rest
{
    /// <summary>
    /// Authorize user through the following social service:
    ///     - Google
    /// </summary>
    public sealed class GooglePlayAuthorizationComponent : RestComponent, IAuthorizationComponent
    {
        /// <summary>
        /// Given only to the connect and relink operations.
        /// </summary>
        private readonly IOffersSynchronizationHandler offersSynchronizationHandler;

        public GooglePlayAuthorizationComponent(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler)
            : base(webClient, operationsFailureHandler)
        {
            AssertUtils.NotNull(offersSynchronizationHandler, "offersSynchronizationHandler");
            this.offersSynchronizationHandler = offersSynchronizationHandler;
        }

        private IPocketTroopsOperationsFailureHandler PocketTroopsOperationsFailureHandler
        {
            // Throws InvalidCastException if OperationsFailureHandler is not the Pocket Troops
            // type.
            get { return (IPocketTroopsOperationsFailureHandler)OperationsFailureHandler; }
        }

        private Game Game
        {
            get { return GameContext.Game; }
        }

        public IAsyncOperation<LoginSucceededEventArgs> Login(LoginData data)
        {
            // A LoginData of any other type throws InvalidCastException here; a null passes the
            // cast and then throws NullReferenceException in the log line.
            var googlePlayData = (SocialNetworkLoginData)data;
            Logger.Log($"Create GOOGLE PLAY LOGIN operation. Params: deviceId: {googlePlayData.DeviceId}, Config version: {googlePlayData.GameConfigurationStorage.ConfigVersion}", "NETWORKING");
            var url = Game.ServerUrl + "/api/account/google/login";
            return new LoginOperation(WebClient, PocketTroopsOperationsFailureHandler, googlePlayData, url);
        }

        public IAsyncOperation<RegistrationSucceededEventArgs> Registration(RegistrationData data)
        {
            // Throws for any argument.
            throw new System.NotSupportedException();
        }

        public IAsyncOperation<SocialNetworkConnectEventArgs> ConnectToSocialNetwork(SocialConnectData data)
        {
            Logger.Log("Create GOOGLE PLAY CONNECT operation.", "NETWORKING");
            var url = Game.ServerUrl + "/api/account/google/connect";
            // The SocialConnectData is passed through unchanged; only the endpoint and operation
            // class separate connect from relink.
            return new ConnectSocialNetworkOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, data, url);
        }

        public IAsyncOperation<SocialNetworkConnectEventArgs> RelinkSocialNetworkAccount(SocialConnectData data)
        {
            Logger.Log("Create GOOGLE PLAY Relink operation.", "NETWORKING");
            var url = Game.ServerUrl + "/api/account/google/relink";
            return new RelinkSocialNetworkOperation(WebClient, PocketTroopsOperationsFailureHandler, offersSynchronizationHandler, data, url);
        }
    }
}
