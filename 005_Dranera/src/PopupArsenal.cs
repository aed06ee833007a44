/// <summary>
/// The window of the army's arsenal skills, opened by a tap on the arsenal model.
/// </summary>
public class PopupArsenal : Popup
{
}
