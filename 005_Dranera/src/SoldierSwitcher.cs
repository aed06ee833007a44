/// <summary>
/// Switcher class for soldier slots.
/// </summary>
public class SoldierSwitcher : GameObjectsSwitcher<SoldierSlot>
{
}
