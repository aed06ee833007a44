/// <summary>
/// Switcher that steps through string identifiers, e.g. the ids of the raid opponents.
/// </summary>
public class StringSwitcher : GameObjectsSwitcher<string>
{
}
