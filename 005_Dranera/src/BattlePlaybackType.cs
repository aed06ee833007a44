/// <summary>
/// How a battle is shown: played for the first time, replayed from the reports, or replayed
/// right after it was fought.
/// </summary>
public enum BattlePlaybackType
{
    FirstTime,
    Replay,
    ReplayFromBattle
}
