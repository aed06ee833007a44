/// <summary>
/// Switcher class for opponents in battle.
/// </summary>
public class OpponentSwitcher: GameObjectsSwitcher<OpponentData>
{
}
