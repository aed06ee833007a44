/*
 * Defines the phases of a battle as bit flags so one value can name several phases at once.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Dranera.PocketTroopers.GameMechanics
{
    [Flags]
    [SuppressMessage("Microsoft.Usage", "CA2217:DoNotMarkEnumsWithFlags")]
    public enum ActionPhase
    {
        None = 0,

        TurnFirst = 1,
        TurnSecond = 2,
        TurnAny = TurnFirst | TurnSecond,
        /// <summary>
        /// TurnBoth is 5, which includes the TurnFirst bit, so a flag test for TurnFirst also
        /// matches TurnBoth.
        /// </summary>
        TurnBoth = TurnFirst | 4,

        StartBattle = 8,
        EndBattle = 16,

        StartRound = 32,
        EndRound = 64,

        StartMission = 128,

        StartTurn = 256,
        EndTurn = 512,
    }
}
