/*
 * Declares five operations that each return an IAsyncOperation, so callers read results from that
 * object rather than from a direct return value. Friend calls take a string friend id, and the
 * help query takes a sequence of SocialNetworkName values.
 */
using System.Collections.Generic;
using Dranera.Unity.Common.Core;

namespace Dranera.PocketTroopers
{
    public interface ISocialConnectionComponent
    {
        IAsyncOperation<FriendsStatsReceivedEventArgs> GetFriendsStats();

        IAsyncOperation<FriendSoldiersData> GetFriendArmy(string friendId);

        IAsyncOperation<FriendsAvailableSoldiersReceivedEventArgs> GetFriendsSoldiersHelp(IEnumerable<SocialNetworkName> requiredNetworkNames);

        IAsyncOperation<FriendSoldierReceivedEventArgs> UseFriendSoldierHelp(string friendId, int soldierId);

        IAsyncOperation<JoinGroupEventArgs> JoinGroup(SocialNetworkName socialNetworkName, string groupId);
    }
}
