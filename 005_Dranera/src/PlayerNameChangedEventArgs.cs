using System;

/// <summary>
/// The army name the server accepted.
/// </summary>
public class PlayerNameChangedEventArgs : EventArgs
{
    public PlayerNameChangedEventArgs(string name)
    {
        Name = name;
    }

    public string Name { get; private set; }
}
