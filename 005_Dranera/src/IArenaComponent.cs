using Dranera.PocketTroopers.Common;

public interface IArenaComponent : IMissionComponent
{
    GetRaidOpponentsOperation GetBattleOpponents();

    /// <summary>
    /// Replaces one opponent, picked by id; IArena reports the newcomer through
    /// RaidOpponentRerolled.
    /// </summary>
    RerollRaidOpponentOperation RerollRaidOpponent(string opponentId);

    InitiateRaidOperation InitiateBattle(string opponentId, BattleLocationName locationName);
}
