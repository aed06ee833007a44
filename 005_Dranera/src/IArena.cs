/*
 * Searches for arena opponents and starts battles, reporting each outcome through events instead
 * of return values.
 */
using System;
using System.Collections.Generic;

public interface IArena : IBattleInitiator
{
    IList<OpponentData> ActiveOpponents { get; }

    OpponentData SelectedOpponent { get; }

    event Action OpponentsReceivedSuccessfully;
    event Action OpponentNotFoundError;
    event Action OpponentHasShieldError;
    event Action<OpponentData> RaidOpponentRerolled;
    event Action<BattlePreparingStateEventArgs> InitiateBattleSucceeded;

    /// <summary>
    /// Returns nothing; results arrive through OpponentsReceivedSuccessfully or one of the error
    /// events.
    /// </summary>
    void GetBattleOpponents();
    void GoToBattleLocation(BattleData battleData, BattlePlaybackType battlePlaybackType);
}
