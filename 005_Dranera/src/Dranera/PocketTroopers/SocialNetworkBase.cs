using System;
using System.Collections.Generic;

namespace Dranera.PocketTroopers
{
    /// <summary>
    /// What the social networks the client connects share: the events of ISocialNetwork and their
    /// raising, the user the last login signed in, and the calls none of them supports. The client
    /// signs in through the networks' SDKs, which need no initialization, and never their apps.
    /// </summary>
    public abstract class SocialNetworkBase
    {
        public event Action<SocialNetworkAccessData> LoginSucceed;

        public event Action<SocialNetworkFriendsReceivedEventArgs> FriendsReceived;

        public event Action<GroupMembershipCheckedEventArgs> GroupMembershipChecked;

        public event Action<string> GroupJoined;

        public event Action<SocialNetworkErrorEventArgs> ErrorOccurred;

        /// <summary>
        /// The user the last login signed in; null before one.
        /// </summary>
        public SocialNetworkUser Player { get; private set; }

        public bool IsAppInstalled
        {
            get { return false; }
        }

        public void StartInitialization()
        {
        }

        public void ShowNativeInvitePopup(string title, string message)
        {
            throw new NotSupportedException("The network has no native invite popup.");
        }

        public void NotifyUserAboutHelp(string userId, string message)
        {
            throw new NotSupportedException("The network sends no help notifications.");
        }

        protected void OnLoginSucceed(string userId, string accessToken)
        {
            this.Player = new SocialNetworkUser { Id = userId };
            var handler = this.LoginSucceed;
            if (handler != null)
            {
                handler(new SocialNetworkAccessData(new SocialNetworkAccessToken(accessToken, userId)));
            }
        }

        protected void OnFriendsReceived(IEnumerable<SocialNetworkUser> friends)
        {
            var handler = this.FriendsReceived;
            if (handler != null)
            {
                handler(new SocialNetworkFriendsReceivedEventArgs(friends));
            }
        }

        protected void OnGroupMembershipChecked(string groupId)
        {
            var handler = this.GroupMembershipChecked;
            if (handler != null)
            {
                handler(new GroupMembershipCheckedEventArgs(groupId));
            }
        }

        protected void OnGroupJoined(string groupId)
        {
            var handler = this.GroupJoined;
            if (handler != null)
            {
                handler(groupId);
            }
        }

        protected void OnErrorOccurred(SocialNetworkErrorType errorType, string errorDescription)
        {
            var handler = this.ErrorOccurred;
            if (handler != null)
            {
                handler(new SocialNetworkErrorEventArgs(errorType, errorDescription));
            }
        }
    }
}
