using System;
using System.Linq;

namespace Dranera.PocketTroopers
{
    /// <summary>
    /// A social network signed in through its SDK's SocialSignIn (Facebook, Game Center, Google
    /// Play), whose answers are raised as this network's events. Friends are not invited through
    /// it.
    /// </summary>
    public class SocialSignInNetwork : SocialNetworkBase, ISocialNetwork
    {
        private readonly SocialSignIn signIn;

        public SocialSignInNetwork(SocialSignIn signIn)
        {
            this.signIn = signIn;
        }

        public bool IsLoggedIn
        {
            get { return this.signIn.IsLoggedIn; }
        }

        public FriendInviteType FriendInviteType
        {
            get { return FriendInviteType.NotAvailable; }
        }

        public void LogIn()
        {
            this.signIn.LogIn(this.OnLoginSucceed, description => this.OnErrorOccurred(SocialNetworkErrorType.AccessTokenReceiveFailed, description));
        }

        public void LogOut()
        {
            this.signIn.LogOut();
        }

        public void Invite(string userId, string message)
        {
            throw new NotSupportedException("Friends are not invited through this network.");
        }

        public void RequestFriendsInApp()
        {
            this.OnFriendsReceived(this.signIn.AppFriends.Select(id => new SocialNetworkUser { Id = id }).ToList());
        }

        public void RequestFriendsNotInApp()
        {
            throw new NotSupportedException("Friends are not invited through this network.");
        }

        /// <summary>
        /// The check tells only which group was checked, so it is answered at once.
        /// </summary>
        public void CheckGroupMembership(string groupId)
        {
            this.OnGroupMembershipChecked(groupId);
        }

        public void JoinGroup(string groupId)
        {
            this.signIn.JoinGroup(groupId);
            this.OnGroupJoined(groupId);
        }
    }
}
