/*
 * Drives one social network login through a fixed sequence. StartFlow subscribes to the network's
 * events and calls LogIn; the login handler stores the token and asks for friends in the app. The
 * friends handler stores their ids and starts the group checks, and each membership answer removes
 * its group and requests the next. currentState is the only gate between steps, and both finishing
 * paths unsubscribe before raising Successful or Failed. Any ErrorOccurred from the network while
 * subscribed ends the flow, whatever step it is on.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dranera.PocketTroopers
{
    /// <summary>
    /// One-shot chain on a social network: log in, friends in the app, then one membership check
    /// per group. Each handler acts only in the state the step before it leaves, so late or
    /// repeated events are ignored.
    /// </summary>
    public class SocialNetworkAccessFlow
    {
        private readonly ISocialNetwork socialNetwork;
        /// <summary>
        /// Kept by reference, not copied. The flow removes groups from this same list as they are
        /// checked, so the caller's list empties as the flow advances.
        /// </summary>
        private readonly List<string> groupsToCheck;
        private FlowState currentState;
        /// <summary>
        /// Set at login and reported, together with friends, in the success event.
        /// </summary>
        private SocialNetworkAccessToken accessToken;
        private IEnumerable<string> friends;

        public SocialNetworkAccessFlow(SocialNetworkManager socialNetworkManager, List<string> groupsToCheck)
        {
            // The network is read from the manager once, here; the flow keeps using this instance.
            this.socialNetwork = socialNetworkManager.SocialNetwork;
            this.groupsToCheck = groupsToCheck;
            this.currentState = FlowState.NotStarted;
        }

        public event Action<SocialNetworkLoginSuccessfulEventArgs> Successful;

        public event Action<SocialNetworkErrorEventArgs> Failed;

        public void StartFlow()
        {
            // A finished or failed flow can't be restarted, since nothing sets the state back to
            // NotStarted; a new instance is needed.
            if (this.currentState != FlowState.NotStarted)
            {
                Logger.LogWarning("The current state of flow must be NotStarted.", LogTag.Social);
                return;
            }

            // Subscribing and setting Started come before LogIn, so a LoginSucceed raised during
            // the LogIn call itself is still handled.
            this.Subscribe();
            this.currentState = FlowState.Started;
            this.socialNetwork.LogIn();
        }

        private void Subscribe()
        {
            this.socialNetwork.LoginSucceed += this.SocialNetwork_LoginSucceed;
            this.socialNetwork.FriendsReceived += this.SocialNetwork_FriendsReceived;
            this.socialNetwork.GroupMembershipChecked += this.SocialNetwork_GroupMembershipChecked;
            this.socialNetwork.ErrorOccurred += this.SocialNetwork_ErrorOccurred;
        }

        private void Unsubscribe()
        {
            this.socialNetwork.LoginSucceed -= this.SocialNetwork_LoginSucceed;
            this.socialNetwork.FriendsReceived -= this.SocialNetwork_FriendsReceived;
            this.socialNetwork.GroupMembershipChecked -= this.SocialNetwork_GroupMembershipChecked;
            this.socialNetwork.ErrorOccurred -= this.SocialNetwork_ErrorOccurred;
        }

        private void HandleFlowError(SocialNetworkErrorEventArgs args)
        {
            Logger.LogWarning(args.ErrorDescription, LogTag.Social);

            // The state changes before Failed is raised, so Failed handlers see a finished flow
            // and later events from the network are dropped.
            this.currentState = FlowState.FinishedWithError;
            this.Unsubscribe();
            this.OnFailed(args);
        }

        /// <summary>
        /// Groups are checked one at a time, always the first left in the list; the flow succeeds
        /// once the list is empty.
        /// </summary>
        private void CheckGroupOrFinish()
        {
            if (this.groupsToCheck.Count > 0)
            {
                // Example: with groups a and b, a is checked first. Its answer removes a and b is
                // checked; b's answer empties the list and the flow finishes.
                this.socialNetwork.CheckGroupMembership(this.groupsToCheck.First());
            }
            else
            {
                this.currentState = FlowState.Finished;
                this.Unsubscribe();
                this.OnSuccessful(new SocialNetworkLoginSuccessfulEventArgs(this.accessToken, this.friends));
            }
        }

        private void SocialNetwork_LoginSucceed(SocialNetworkAccessData data)
        {
            if (this.currentState != FlowState.Started)
            {
                Logger.LogWarning(string.Format("You are trying to execute LoginSucceed handler. But currentState is {0}. Expected State {1}", this.currentState, FlowState.Started), LogTag.Social);
                return;
            }

            try
            {
                this.accessToken = data.AccessToken;
                // The state advances before friends are requested, so a FriendsReceived raised
                // synchronously passes the state check.
                this.currentState = FlowState.AccessTokenReceived;
                this.socialNetwork.RequestFriendsInApp();
            }
            catch (Exception e)
            {
                // The message records the state at the moment of failure: Started if reading the
                // token threw, AccessTokenReceived if the friends request did.
                this.HandleFlowError(new SocialNetworkErrorEventArgs(SocialNetworkErrorType.ApplicationError, string.Format("Social network access flow failed. CurrentState:{0} Message:{1}", this.currentState, e.Message)));
            }
        }

        private void SocialNetwork_FriendsReceived(SocialNetworkFriendsReceivedEventArgs args)
        {
            if (this.currentState != FlowState.AccessTokenReceived)
            {
                Logger.LogWarning(string.Format("You are trying to execute FriendsReceived handler. But currentState is {0}. Expected State {1}", this.currentState, FlowState.AccessTokenReceived), LogTag.Social);
                return;
            }

            try
            {
                // ToList copies the ids now, so the stored friends don't re-run the projection
                // over args.Friends later.
                this.friends = args.Friends.Select(friend => friend.Id).ToList();
                this.currentState = FlowState.FriendsReceived;
                this.CheckGroupOrFinish();
            }
            catch (Exception e)
            {
                this.HandleFlowError(new SocialNetworkErrorEventArgs(SocialNetworkErrorType.ApplicationError, string.Format("Social network access flow failed. CurrentState:{0} Message:{1}", this.currentState, e.Message)));
            }
        }

        private void SocialNetwork_GroupMembershipChecked(GroupMembershipCheckedEventArgs args)
        {
            if (this.currentState != FlowState.FriendsReceived)
            {
                Logger.LogWarning(string.Format("You are trying to execute GroupMembershipChecked handler. But currentState is {0}. Expected State {1}", this.currentState, FlowState.FriendsReceived), LogTag.Social);
                return;
            }

            try
            {
                // The group is removed by the id the answer carries, not by its position in the
                // list.
                this.groupsToCheck.Remove(args.GroupId);
                this.CheckGroupOrFinish();
            }
            catch (Exception e)
            {
                this.HandleFlowError(new SocialNetworkErrorEventArgs(SocialNetworkErrorType.ApplicationError, string.Format("Social network access flow failed. CurrentState:{0} Message:{1}", this.currentState, e.Message)));
            }
        }

        private void SocialNetwork_ErrorOccurred(SocialNetworkErrorEventArgs args)
        {
            // No state check here: an error at any step, while subscribed, fails the flow.
            this.HandleFlowError(args);
        }

        private void OnSuccessful(SocialNetworkLoginSuccessfulEventArgs args)
        {
            // Copying the delegate first means an unsubscribe between the null check and the call
            // can't leave a null to invoke.
            var handler = this.Successful;
            if (handler != null)
            {
                handler(args);
            }
        }

        private void OnFailed(SocialNetworkErrorEventArgs args)
        {
            var handler = this.Failed;
            if (handler != null)
            {
                handler(args);
            }
        }

        /// <summary>
        /// Declared in the order the flow moves through; Finished and FinishedWithError are
        /// terminal.
        /// </summary>
        private enum FlowState
        {
            NotStarted,
            Started,
            AccessTokenReceived,
            FriendsReceived,
            Finished,
            FinishedWithError
        }
    }
}
