/// <summary>
/// What a tap on a soldier does while a wave is being prepared.
/// </summary>
public enum BattlePreparationMode
{
    AttackSettings,
    Healing,
    Resurrection,
    AirStrike,
    FriendHelp
}
