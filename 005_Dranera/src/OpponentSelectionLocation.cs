/// <summary>
/// Names a place holder on the opponent selection map; the values are set on the scene objects.
/// </summary>
public enum OpponentSelectionLocation
{
}
