/// <summary>
/// The game settings window, opened from the top panel.
/// </summary>
public class PopupSettings : Popup
{
}
