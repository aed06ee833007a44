/// <summary>
/// The screen that shows the opponent's taunt after a battle.
/// </summary>
public class TauntScreen : MenuScreen
{
}
