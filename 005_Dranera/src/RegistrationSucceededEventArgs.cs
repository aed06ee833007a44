using System;

/// <summary>
/// A registration the server accepted, with the new player's profile.
/// </summary>
public class RegistrationSucceededEventArgs : EventArgs
{
    public RegistrationSucceededEventArgs(PlayerProfileData profileData)
    {
        ProfileData = profileData;
    }

    public PlayerProfileData ProfileData { get; private set; }
}
