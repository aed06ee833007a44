/// <summary>
/// Steps through the player's soldiers on the end-of-battle screen.
/// </summary>
public class ResultBattleSoldierSwitcher : GameObjectsSwitcher<SoldierBattleResultData>
{
}
