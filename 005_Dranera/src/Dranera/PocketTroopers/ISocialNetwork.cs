/*
 * Declares a callback-style contract in which every method returns void, so outcomes reach callers
 * only through the five events, such as LoginSucceed with access data or ErrorOccurred with error
 * arguments. A C# event keeps no history, so a handler attached after it fires does not receive
 * it; subscribe before calling LogIn or CheckGroupMembership.
 */
using System;

namespace Dranera.PocketTroopers
{
    public interface ISocialNetwork
    {
        event Action<SocialNetworkAccessData> LoginSucceed;

        event Action<SocialNetworkFriendsReceivedEventArgs> FriendsReceived;

        event Action<GroupMembershipCheckedEventArgs> GroupMembershipChecked;

        /// <summary>
        /// GroupJoined carries a bare string, while every other event here carries an arguments
        /// object.
        /// </summary>
        event Action<string> GroupJoined;

        event Action<SocialNetworkErrorEventArgs> ErrorOccurred;

        SocialNetworkUser Player { get; }

        bool IsLoggedIn { get; }

        bool IsAppInstalled { get; }

        FriendInviteType FriendInviteType { get; }

        void LogIn();

        void LogOut();

        void Invite(string userId, string message);

        void ShowNativeInvitePopup(string title, string message);

        void NotifyUserAboutHelp(string userId, string message);

        void RequestFriendsInApp();

        void RequestFriendsNotInApp();

        void CheckGroupMembership(string groupId);

        void JoinGroup(string groupId);

        void StartInitialization();
    }
}
