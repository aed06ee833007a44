using System;

using Dranera.PocketTroopers.Common;

/// <summary>
/// The strong box was emptied into the player's balance at the given moment.
/// </summary>
public class CleanStrongBoxEventArgs : PlayerResourcesOperationEventArgs
{
    public CleanStrongBoxEventArgs(DateTime lastCollect, Money balance, int skillPoints)
        : base(balance, skillPoints)
    {
        LastCollect = lastCollect;
    }

    public DateTime LastCollect { get; private set; }
}
