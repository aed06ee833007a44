using System;
using Dranera.PocketTroopers.Common;

/// <summary>
/// The player's new money balance: real money (gold) and virtual money (cash).
/// </summary>
public sealed class MoneyEventArgs : EventArgs
{
    public MoneyEventArgs(Money money)
    {
        RealMoneyBalance = money.Real;
        VirtualMoneyBalance = money.Virtual;
    }

    public int RealMoneyBalance { get; private set; }

    public int VirtualMoneyBalance { get; private set; }
}
