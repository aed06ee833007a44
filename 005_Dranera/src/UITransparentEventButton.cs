/// <summary>
/// An invisible button over an area, e.g. the background behind a popup; it clicks like
/// UIEventButton.
/// </summary>
public class UITransparentEventButton : UIEventButton
{
}
