/// <summary>
/// The player is not signed in yet (the start scene). From here the player goes to the military
/// base, the tutorial story or the registration.
/// </summary>
public class UnauthorizedLocation
{
    private readonly Game game;

    public UnauthorizedLocation(Game game)
        : this(game, false)
    {
    }

    public UnauthorizedLocation(Game game, bool afterError)
    {
        this.game = game;
        AfterError = afterError;
    }

    /// <summary>
    /// True when the player was sent back to the start because of an error.
    /// </summary>
    public bool AfterError { get; private set; }

    public void EnterMilitaryBase()
    {
        game.ChangeLocation(new MilitaryBaseLocation(game), Scene.MilitaryBase);
    }

    /// <summary>
    /// Starts the tutorial story's first battle.
    /// </summary>
    public void EnterStory()
    {
        new StoryArena().InitiateBattle();
    }

    public void EnterRegistration()
    {
        game.ChangeLocation(this, Scene.Registration);
    }
}
