using System;

/// <summary>
/// A login the server accepted, with the player's profile as it sent it.
/// </summary>
public class LoginSucceededEventArgs : EventArgs
{
    public LoginSucceededEventArgs(PlayerProfileData profileData, bool isAccountChanged)
    {
        ProfileData = profileData;
        IsAccountChanged = isAccountChanged;
    }

    public PlayerProfileData ProfileData { get; private set; }

    /// <summary>
    /// True when the social account signed in belongs to another army than this device's.
    /// </summary>
    public bool IsAccountChanged { get; private set; }
}
