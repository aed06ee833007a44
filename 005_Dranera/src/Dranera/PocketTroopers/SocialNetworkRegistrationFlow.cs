/*
 * Registers a player through a social network in three asynchronous, event-driven stages. First a
 * SocialNetworkAccessFlow obtains an access token and friends, using the group ids from the social
 * configuration. Next the authorization component sends a registration request. Last the friends
 * stats storage is refreshed. A private FlowState advances NotStarted, Started, AccessReceived,
 * PlayerRegistrationSucceeded, then Finished or FinishedWithError, and each stage handler logs a
 * warning and ignores a callback that arrives in an unexpected state. The flow ends by
 * unsubscribing and raising Successful, Failed or ErrorOccurred. It can run only once, because
 * StartFlow proceeds only from NotStarted.
 */
using System;
using System.Collections.Generic;

using Dranera.PocketTroopers.Common.Configuration;
using Dranera.Unity.Common.Core;
using Dranera.Unity.Common.Networking;

namespace Dranera.PocketTroopers
{
    public class SocialNetworkRegistrationFlow
    {
        private readonly Game game;
        private readonly string armyName;
        private readonly SocialNetworkAccessFlow socialNetworkAccessFlow;
        private readonly IFriendsStatsStorage friendsStatsStorage;
        private readonly IAuthorizationComponent authorizationComponent;

        /// <summary>
        /// Each handler checks this state, which also blocks a second StartFlow.
        /// </summary>
        private FlowState currentState;
        /// <summary>
        /// Holds the registration result from registration success until the stats refresh
        /// completes. The refresh callback carries no arguments, so Successful is raised with this
        /// stored value.
        /// </summary>
        private RegistrationSucceededEventArgs registrationEventArgs;

        public SocialNetworkRegistrationFlow(
            string armyName, 
            Game game, 
            SocialNetworkManager socialNetworkManager, 
            ISocialConnectionConfiguration socialConnectionConfig, 
            IAuthorizationComponent authorizationComponent, 
            IFriendsStatsStorage friendsStatsStorage)
        {
            this.game = game;
            this.authorizationComponent = authorizationComponent;
            this.armyName = armyName;
            this.friendsStatsStorage = friendsStatsStorage;
            this.currentState = FlowState.NotStarted;
            
            // The access flow receives only the ids of the configured groups.
            var groupsToJoin = new List<string>();
            foreach (var group in socialConnectionConfig.Groups)
            {
                groupsToJoin.Add(group.Id);
            }
            
            this.socialNetworkAccessFlow = new SocialNetworkAccessFlow(socialNetworkManager, groupsToJoin);
        }

        public event Action<RegistrationSucceededEventArgs> Successful;

        public event Action<ResponseErrorEventArgs> Failed;

        public event Action<SocialNetworkErrorEventArgs> ErrorOccurred;

        /// <summary>
        /// Subscription and the Started state are set before the access flow begins, because the
        /// success handler accepts only Started.
        /// </summary>
        public void StartFlow()
        {
            if (this.currentState != FlowState.NotStarted)
            {
                Logger.LogWarning("The current state of flow must be NotStarted.", LogTag.Social);
                return;
            }

            this.Subscribe();
            this.currentState = FlowState.Started;
            this.socialNetworkAccessFlow.StartFlow();
        }

        private void Subscribe()
        {
            this.socialNetworkAccessFlow.Successful += this.SocialNetworkAccessFlow_Successful;
            this.socialNetworkAccessFlow.Failed += this.SocialNetworkAccessFlow_Failed;
            this.friendsStatsStorage.FriendsStatsRefreshed += this.StatsStorage_FriendsStatsRefreshed;
        }

        private void Unsubscribe()
        {
            this.socialNetworkAccessFlow.Successful -= this.SocialNetworkAccessFlow_Successful;
            this.socialNetworkAccessFlow.Failed -= this.SocialNetworkAccessFlow_Failed;
            this.friendsStatsStorage.FriendsStatsRefreshed -= this.StatsStorage_FriendsStatsRefreshed;
        }

        /// <summary>
        /// Shared by access-flow failure and by exceptions thrown while starting the stats refresh.
        /// It sets the error state, detaches the handlers and raises ErrorOccurred.
        /// </summary>
        private void HandleFlowError(SocialNetworkErrorEventArgs args)
        {
            this.currentState = FlowState.FinishedWithError;
            this.Unsubscribe();
            this.OnErrorOccurred(args);
        }

        /// <summary>
        /// The payload combines the device id and the locale country code, the bundle id and client
        /// version from the app configuration, and the game's configuration and mission storages.
        /// The request's handlers are attached before Send.
        /// </summary>
        private void Register(string nickname, string pushWooshHardwareId, string accessToken, IEnumerable<string> friends)
        {
            var deviceId = DeviceIdentity.GetDeviceId();
            var country = DeviceLocationWrapper.GetDeviceLocaleCountryCode();
            var regData = new SocialNetworkRegistrationData
            {
                ArmyName = nickname,
                Country = country,
                BundleId = ConfigurationManager<AppConfiguration>.Configuration.Credentials.BundleIdentifier,
                DeviceId = deviceId,
                GameConfigurationStorage = this.game.GameConfigurationStorage,
                MissionStorageContainer = this.game.MissionStorageContainer,
                PushWooshHardwareId = pushWooshHardwareId,
                AccessToken = accessToken,
                Friends = friends,
                ClientVersion = ConfigurationManager<AppConfiguration>.Configuration.Version
            };

            var registration = this.authorizationComponent.Registration(regData);
            registration.Succeeded += this.Authorization_RegistrationSucceeded;
            registration.Failed += this.Authorization_RegistrationFailed;
            registration.Send();
        }

        private void SocialNetworkAccessFlow_Successful(SocialNetworkLoginSuccessfulEventArgs e)
        {
            if (this.currentState != FlowState.Started)
            {
                Logger.LogWarning(string.Format("You are trying to execute SocialNetworkAccessFlow Successful handler. But currentState is {0}. Expected State {1}", this.currentState, FlowState.Started), LogTag.Social);
                return;
            }

            this.currentState = FlowState.AccessReceived;
            // The nickname is the army name given to the constructor. The token is taken from the
            // nested AccessToken of the event.
            this.Register(this.armyName, this.game.PushwooshId, e.AccessToken.AccessToken, e.Friends);
        }

        private void SocialNetworkAccessFlow_Failed(SocialNetworkErrorEventArgs e)
        {
            this.HandleFlowError(e);
        }

        private void Authorization_RegistrationSucceeded(RegistrationSucceededEventArgs e)
        {
            if (this.currentState != FlowState.AccessReceived)
            {
                Logger.LogWarning(string.Format("You are trying to execute RegistrationSucceeded handler. But currentState is {0}. Expected State {1}", this.currentState, FlowState.AccessReceived), LogTag.Social);
                return;
            }

            // An exception from RefreshFriendsStats becomes an ApplicationError. Its message
            // carries the state, which is PlayerRegistrationSucceeded at that point, and the stack
            // trace.
            try
            {
                this.currentState = FlowState.PlayerRegistrationSucceeded;
                this.registrationEventArgs = e;
                this.friendsStatsStorage.RefreshFriendsStats();
            }
            catch (Exception ex)
            {
                this.HandleFlowError(new SocialNetworkErrorEventArgs(SocialNetworkErrorType.ApplicationError, string.Format("Registration flow failed. CurrentState: {0}, ErrorMessage: {1}, ErrorDetails: {2}", this.currentState, ex.Message, ex.StackTrace)));
            }
        }

        /// <summary>
        /// A server rejection is reported through Failed with the response error. The state becomes
        /// Finished rather than FinishedWithError, and ErrorOccurred is not raised.
        /// </summary>
        private void Authorization_RegistrationFailed(ResponseErrorEventArgs e)
        {
            if (this.currentState != FlowState.AccessReceived)
            {
                Logger.LogWarning(string.Format("You are trying to execute RegistrationFailed handler. But currentState is {0}. Expected State {1}", this.currentState, FlowState.AccessReceived), LogTag.Social);
                return;
            }

            this.currentState = FlowState.Finished;
            this.Unsubscribe();
            this.OnFailed(e);
        }

        /// <summary>
        /// This handler is the final stage: it succeeds only after registration has succeeded.
        /// </summary>
        private void StatsStorage_FriendsStatsRefreshed()
        {
            if (this.currentState != FlowState.PlayerRegistrationSucceeded)
            {
                Logger.LogWarning(string.Format("You are trying to execute PlayersStatsRefreshed handler. But currentState is {0}. Expected State {1}", this.currentState, FlowState.PlayerRegistrationSucceeded), LogTag.Social);
                return;
            }

            this.currentState = FlowState.Finished;
            this.Unsubscribe();
            this.OnSuccessful(this.registrationEventArgs);
        }

        /// <summary>
        /// Copying the delegate to a local before the null check keeps the invoked list from
        /// becoming null between the check and the call.
        /// </summary>
        private void OnSuccessful(RegistrationSucceededEventArgs args)
        {
            var handler = this.Successful;
            if (handler != null)
            {
                handler(args);
            }
        }

        private void OnFailed(ResponseErrorEventArgs args)
        {
            var handler = this.Failed;
            if (handler != null)
            {
                handler(args);
            }
        }

        private void OnErrorOccurred(SocialNetworkErrorEventArgs args)
        {
            var handler = this.ErrorOccurred;
            if (handler != null)
            {
                handler(args);
            }
        }

        private enum FlowState
        {
            NotStarted,
            Started,
            AccessReceived,
            PlayerRegistrationSucceeded,
            Finished,
            FinishedWithError
        }
    }
}
