/*
 * Adapts VKManager to ISocialNetwork. Calls go out to the manager, and the manager's events come
 * back through SocialNetworkBase's raisers. Those events are hooked once in the constructor, and
 * VK's numeric ids are turned into strings on the way.
 */
using System.Linq;

namespace Dranera.PocketTroopers
{
    /// <summary>
    /// VK through the VK SDK's manager, whose answers are raised as this network's events. The
    /// manager serves the VK flows too, so its answers reach this network's listeners whoever asked;
    /// they listen only while they wait. VK friends are invited with the game's own message.
    /// </summary>
    public class VKSocialNetwork : SocialNetworkBase, ISocialNetwork
    {
        private readonly VKManager vkManager;

        public VKSocialNetwork(VKManager vkManager)
        {
            this.vkManager = vkManager;
            // These handlers are lambdas held for the network's lifetime and are never removed.
            // LogIn only starts the login, and its answer arrives here.
            vkManager.LoginSucceed += token => this.OnLoginSucceed(token.UserId.ToString(), token.AccessToken);
            vkManager.AppFriendsReceived += this.VKManager_FriendsReceived;
            // Both friend lists go through one handler, so a listener cannot tell from the event
            // which request it answers.
            vkManager.NotAppFriendsReceived += this.VKManager_FriendsReceived;
            vkManager.GroupMemberChecked += e => this.OnGroupMembershipChecked(e.GroupId.ToString());
            vkManager.GroupJoined += groupId => this.OnGroupJoined(groupId.ToString());
            vkManager.ErrorOccurred += this.VKManager_ErrorOccurred;
        }

        public bool IsLoggedIn
        {
            get { return this.vkManager.IsLoggedIn; }
        }

        public FriendInviteType FriendInviteType
        {
            get { return FriendInviteType.Custom; }
        }

        public void LogIn()
        {
            this.vkManager.Login();
        }

        public void LogOut()
        {
            this.vkManager.Logout();
        }

        public void Invite(string userId, string message)
        {
            // Ids come as strings through the shared interface, so long.Parse throws on a
            // non-numeric id. int.Parse below does the same for group ids.
            this.vkManager.SendInvitation(long.Parse(userId), message);
        }

        public void RequestFriendsInApp()
        {
            this.vkManager.RequestAppFriends();
        }

        public void RequestFriendsNotInApp()
        {
            this.vkManager.RequestNotAppFriends();
        }

        public void CheckGroupMembership(string groupId)
        {
            this.vkManager.SendIsGroupMemberRequest(int.Parse(groupId));
        }

        public void JoinGroup(string groupId)
        {
            // The join is reported only when the manager raises GroupJoined, not when the request
            // is sent.
            this.vkManager.JoinGroup(int.Parse(groupId));
        }

        private void VKManager_FriendsReceived(VKFriendsResponse response)
        {
            this.OnFriendsReceived(response.VKUsers.Select(user => new SocialNetworkUser
            {
                Id = user.Id.ToString(),
                FirstName = user.FirstName,
                LastName = user.LastName,
                AvatarURL = user.AvatarURL
            }).ToList());
        }

        private void VKManager_ErrorOccurred(VKErrorEventArgs e)
        {
            // Any VK error other than a failed token becomes ApplicationError.
            var errorType = e.ErrorType == VKErrorType.AccessTokenReceiveFailed ? SocialNetworkErrorType.AccessTokenReceiveFailed : SocialNetworkErrorType.ApplicationError;
            this.OnErrorOccurred(errorType, e.ErrorDescription);
        }
    }
}
