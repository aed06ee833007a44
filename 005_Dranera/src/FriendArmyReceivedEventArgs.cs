using System;

/// <summary>
/// A friend's army has been loaded and can be read from the storage.
/// </summary>
public class FriendArmyReceivedEventArgs : EventArgs
{
    public FriendArmyReceivedEventArgs(string friendGameId)
    {
        FriendGameId = friendGameId;
    }

    public string FriendGameId { get; private set; }
}
