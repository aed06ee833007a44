/// <summary>
/// Picks soldiers on the battle grid while a wave is prepared.
/// </summary>
public class SoldierSelector : Singleton<SoldierSelector>
{
    public Grid Grid { get; private set; }

    public void Initialize(Grid grid)
    {
        Grid = grid;
    }
}
