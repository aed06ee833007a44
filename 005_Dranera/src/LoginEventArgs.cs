using System;

/// <summary>
/// A finished player login: whether the account changed, and the army signed in.
/// </summary>
public class LoginEventArgs : EventArgs
{
    public LoginEventArgs(string armyName, bool isAccountChanged)
    {
        ArmyName = armyName;
        IsAccountChanged = isAccountChanged;
    }

    public string ArmyName { get; private set; }

    public bool IsAccountChanged { get; private set; }
}
