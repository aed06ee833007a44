/// <summary>
/// The screen with a soldier's parameters, skills and inventory.
/// </summary>
public class SoldierParametersScreen : MenuScreen
{
}
