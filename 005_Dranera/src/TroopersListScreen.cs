/// <summary>
/// The list of the army's troopers.
/// </summary>
public class TroopersListScreen : MenuScreen
{
}
