/// <summary>
/// Where the player is while a battle is fought or played back. It holds the battle; from here
/// the player leaves the battle, replays it or goes back to the military base (after the story's
/// battle, on to the registration).
/// </summary>
public class BattleLocation
{
    private readonly Game game;

    /// <summary>
    /// A battle fought through its waves, played for the first time.
    /// </summary>
    public BattleLocation(Game game, BattlePreparationContext battlePreparationContext, IBattleLauncher battleLauncher)
    {
        this.game = game;
        Battle = new Battle(battlePreparationContext, battleLauncher, BattlePlaybackType.FirstTime);
    }

    /// <summary>
    /// A battle fought through its waves; the preparation requests go through the game's battle
    /// preparation component.
    /// </summary>
    public BattleLocation(Game game, BattlePreparingStateData battlePreparingStateData, IBattleLauncher battleLauncher, BattlePlaybackType battlePlaybackType)
    {
        this.game = game;
        var battlePreparationComponent = game.ComponentContainer.GetComponent<IBattlePreparationComponent>();
        var context = new BattlePreparationContext(battlePreparingStateData, battlePreparationComponent);
        Battle = new Battle(context, battleLauncher, battlePlaybackType);
    }

    /// <summary>
    /// A battle already fought, played back.
    /// </summary>
    public BattleLocation(Game game, BattleData battleData, BattlePlaybackType battlePlaybackType)
    {
        this.game = game;
        Battle = new Battle(battleData, battlePlaybackType);
    }

    public Battle Battle { get; private set; }

    /// <summary>
    /// Gives the battle up; the end of battle screen then shows it as left.
    /// </summary>
    public void LeaveBattle()
    {
        Battle.LeaveBattle();
        Singleton<MenuScreensController>.Instance.ShowScreen<EndBattleMenuScreen>();
    }

    /// <summary>
    /// Plays the wave fought last again.
    /// </summary>
    public void ReplayBattle()
    {
        var location = new BattleLocation(game, Battle.BattleData, BattlePlaybackType.ReplayFromBattle);
        game.ChangeLocation(location, Scene.Multiwave, false);
    }

    public void EnterMilitaryBase()
    {
        game.ChangeLocation(new MilitaryBaseLocation(game), Scene.MilitaryBase);
    }

    /// <summary>
    /// On to the registration, after the story's battle; once registered, the player enters the
    /// military base from here.
    /// </summary>
    public void EnterRegistration()
    {
        game.ChangeLocation(this, Scene.Registration);
    }
}
