/// <summary>
/// The soldier training window; the tutorial waits for it to open.
/// </summary>
public class PopupTraining : Popup
{
}
