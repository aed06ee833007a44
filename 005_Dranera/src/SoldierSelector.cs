using System;

/// <summary>
/// Picks soldiers on the battle grid while a wave is prepared: a soldier tapped on the grid is
/// raised as SoldierSelected, for the preparation mode that is on.
/// </summary>
public class SoldierSelector : Singleton<SoldierSelector>
{
    public event Action<BattleSoldier> SoldierSelected;

    public Grid Grid { get; private set; }

    public void Initialize(Grid grid)
    {
        Grid = grid;
    }

    public void Select(BattleSoldier soldier)
    {
        Action<BattleSoldier> handler = SoldierSelected;
        if (handler != null)
        {
            handler(soldier);
        }
    }
}
