using System;
using Dranera.PocketTroopers.Common;

/// <summary>
/// The player's battle reports, in the server's order.
/// </summary>
public class BattlesReportsReceivedEventArgs : EventArgs
{
    public BattlesReportsReceivedEventArgs(BattleReport[] battleReports)
    {
        BattleReports = battleReports;
    }

    public BattleReport[] BattleReports { get; private set; }
}
