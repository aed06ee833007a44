using System;

/// <summary>
/// Says whether the game starts for a registered player or for a new one.
/// </summary>
public class StartGameEventArgs : EventArgs
{
    public StartGameEventArgs(bool isRegistered)
    {
        IsRegistered = isRegistered;
    }

    public bool IsRegistered { get; private set; }
}
