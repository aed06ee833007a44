/// <summary>
/// Steps through the soldiers of another army.
/// </summary>
public class SoldierSlotsSwitcher : GameObjectsSwitcher<ISoldier>
{
}
