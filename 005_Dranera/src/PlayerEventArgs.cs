using System;

/// <summary>
/// An operation's answer that carries the player's whole profile.
/// </summary>
public class PlayerEventArgs : EventArgs
{
    public PlayerEventArgs(PlayerProfileData profileData)
    {
        ProfileData = profileData;
    }

    public PlayerProfileData ProfileData { get; private set; }
}
