/*
 * Server-side arena operations: fetch opponents, reroll a raid opponent by id, and initiate a
 * battle at a location.
 */
using Dranera.PocketTroopers.Common;

public interface IArenaComponent : IMissionComponent
{
    GetOpponentsOperation GetBattleOpponents();

    RerollRaidOpponentOperation RerollRaidOpponent(string opponentId);

    InitiateBattleOperation InitiateBattle(string opponentId, BattleLocationName locationName);
}
