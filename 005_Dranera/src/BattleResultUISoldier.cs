/// <summary>
/// Adds no members; it only gives a distinct type to soldiers shown in battle results.
/// </summary>
public class BattleResultUISoldier : AnimatedSoldier
{

}
