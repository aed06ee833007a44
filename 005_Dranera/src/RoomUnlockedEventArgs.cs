using Dranera.PocketTroopers.Common;

/// <summary>
/// A room of the military base was unlocked; carries the player's new balance.
/// </summary>
public class RoomUnlockedEventArgs : PlayerResourcesOperationEventArgs
{
    public RoomUnlockedEventArgs(RoomName room, Money balance, int skillPoints)
        : base(balance, skillPoints)
    {
        Room = room;
    }

    public RoomName Room { get; private set; }
}
