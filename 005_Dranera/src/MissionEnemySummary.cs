/// <summary>
/// One kind of enemy in a mission and how many of it the mission holds.
/// </summary>
public class MissionEnemySummary
{
    public AbstractSoldierData Soldier { get; set; }

    public int Count { get; set; }
}
