/// <summary>
/// The player is in the military base.
/// </summary>
public class MilitaryBaseLocation
{
    public MilitaryBaseLocation(Game game)
    {
        Game = game;
    }

    public Game Game { get; private set; }
}
