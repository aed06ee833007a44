/*
 * Loads past battle reports, replays a battle, fetches an opponent and collects defence rewards.
 * As an IBattleInitiator it also starts battles.
 */
using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

public interface IBattleHistory : IBattleInitiator
{
    bool IsHistoryUpToDate { get; }
    int NewAttacksCount { get; }
    string SelectedBattleId { get; }
    IEnumerable<BattleReport> BattleReports { get; }
    event Action BattlesHistoryLoaded;
    event Action<OpponentData> OpponentReceivedSuccessfully;
    event Action OpponentHasShieldError;

    void LoadHistory();
    void ReplayBattle(string battleId);
    /// <summary>
    /// Takes the battle id along with the opponent id. It reports through
    /// OpponentReceivedSuccessfully or OpponentHasShieldError.
    /// </summary>
    void GetOpponent(string opponentId, string battleId);
    void CollectDefenseReward(string battleId);
}
