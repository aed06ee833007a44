using System;

using Dranera.PocketTroopers.Communication.DataTransferObjects;

/// <summary>
/// The friends' soldiers the player may call for help, one per friend.
/// </summary>
public class FriendsAvailableSoldiersReceivedEventArgs : EventArgs
{
    public FriendsAvailableSoldiersReceivedEventArgs(FriendSoldierHelpDTO[] friendsSoldiers)
    {
        FriendsSoldiers = friendsSoldiers;
    }

    public FriendSoldierHelpDTO[] FriendsSoldiers { get; private set; }
}
