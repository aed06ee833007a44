/// <summary>
/// Where the running game is found; the boot scene's init component sets it.
/// </summary>
public static class GameContext
{
    public static Game Game { get; set; }
}
