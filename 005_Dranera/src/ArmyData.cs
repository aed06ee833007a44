using System.Collections.Generic;

/// <summary>
/// An army as the server reports it: its name, soldiers and the evolution in progress.
/// </summary>
public class ArmyData
{
    public ArmyData()
    {
        this.Soldiers = new List<SoldierData>();
    }

    public string Name { get; set; }

    public IList<SoldierData> Soldiers { get; set; }

    /// <summary>
    /// Null when no evolution runs.
    /// </summary>
    public Evolution Evolution { get; set; }

    public bool IsArsenalExtraSlotsUnlocked { get; set; }

    public int FreeTrainingResetsCount { get; set; }
}
