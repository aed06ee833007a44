/*
 * Loads friend armies by game id, announcing the result through an event, and offers a Try-style
 * lookup.
 */
using System;

public interface IFriendsArmyStorage
{
    event Action<FriendArmyReceivedEventArgs> FriendArmyLoaded;

    void LoadFriendArmy(string friendGameId);

    bool TryGetFriendArmy(string friendGameId, out ISoldier[] soldiers);
}
