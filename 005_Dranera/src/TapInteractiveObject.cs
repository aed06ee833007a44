/// <summary>
/// A scene object that raises Tap when the player taps it; the interactive object input controller
/// under the name the views use.
/// </summary>
public class TapInteractiveObject : InteractiveObjectInputController
{
}
