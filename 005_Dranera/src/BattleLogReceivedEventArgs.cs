using System;

/// <summary>
/// A fought wave or battle as the server returned it, with the player's profile after it.
/// </summary>
public class BattleLogReceivedEventArgs : EventArgs
{
    public BattleLogReceivedEventArgs(BattleData battleData, PlayerProfileData profileData)
    {
        BattleData = battleData;
        ProfileData = profileData;
    }

    public BattleData BattleData { get; private set; }

    public PlayerProfileData ProfileData { get; private set; }
}
