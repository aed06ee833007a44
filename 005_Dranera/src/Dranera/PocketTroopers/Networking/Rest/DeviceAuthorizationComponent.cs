/*
 * Logs in and registers by device through the REST API; each call returns a new operation built
 * from the web client, the failure handler, the caller's data and a URL under /api/account/device.
 * Social connect and relink belong to the same interface but throw NotSupportedException here. No
 * offers synchronization handler is taken or passed on.
 */
using Dranera.Unity.Common.Core;
using Dranera.Unity.Common.Networking.Rest;

namespace Dranera.PocketTroopers.Networking.Rest
{
    public sealed class DeviceAuthorizationComponent : RestComponent, IAuthorizationComponent
    {
        /// <summary>
        /// Needs only the client and failure handler, since the login and registration operations
        /// here take no offers handler.
        /// </summary>
        public DeviceAuthorizationComponent(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler)
            : base(webClient, operationsFailureHandler)
        {        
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
            // The log reads data.DeviceId and data.GameConfigurationStorage.ConfigVersion, so a
            // null data or a null storage throws NullReferenceException before any operation is
            // created.
            Logger.Log($"Create LOGIN operation. Params: deviceId: {data.DeviceId}, Config version: {data.GameConfigurationStorage.ConfigVersion}", "NETWORKING");
            var url = Game.ServerUrl + "/api/account/device/login";
            return new LoginOperation(WebClient, PocketTroopsOperationsFailureHandler, data, url);
        }

        public IAsyncOperation<RegistrationSucceededEventArgs> Registration(RegistrationData data)
        {
            // A null data throws NullReferenceException in this log line.
            Logger.Log($"Create REGISTRATION operation. Params: deviceId: {data.DeviceId}; armyName: {data.ArmyName}; Country: {data.Country}", "NETWORKING");
            var url = Game.ServerUrl + "/api/account/device/register";
            return new RegistrationOperation(WebClient, PocketTroopsOperationsFailureHandler, data, url);
        }

        public IAsyncOperation<SocialNetworkConnectEventArgs> ConnectToSocialNetwork(SocialConnectData data)
        {
            // Throws for every argument, including null.
            throw new System.NotSupportedException();
        }

        public IAsyncOperation<SocialNetworkConnectEventArgs> RelinkSocialNetworkAccount(SocialConnectData data)
        {
            throw new System.NotSupportedException();
        }
    }
}
