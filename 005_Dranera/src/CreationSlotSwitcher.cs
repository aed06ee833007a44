/// <summary>
/// Switcher that steps through the recruit slots of the recruitment field.
/// </summary>
public class CreationSlotSwitcher : GameObjectsSwitcher<SoldierCreationSlotView>
{
}
