using Dranera.PocketTroopers.Common;

/// <summary>
/// A soldier of the player's army as the server reports it: the shared soldier fields plus
/// experience, squad place, status, wound and training.
/// </summary>
public class SoldierData : AbstractSoldierData
{
    public SoldierData()
    {
    }

    public SoldierData(SoldierData source)
        : base(source)
    {
        this.Experience = source.Experience;
        this.IsFighter = source.IsFighter;
        this.FightingSquadIndex = source.FightingSquadIndex;
        this.Status = source.Status;
        this.MissionsCount = source.MissionsCount;
        this.FreeTrainingsCount = source.FreeTrainingsCount;
        this.FreeTrainingResetsCount = source.FreeTrainingResetsCount;
        this.Wound = source.Wound;
        this.Training = source.Training;
    }

    public int Experience { get; set; }

    public bool IsFighter { get; set; }

    public int FightingSquadIndex { get; set; }

    public SoldierStatus Status { get; set; }

    public int MissionsCount { get; set; }

    public int FreeTrainingsCount { get; set; }

    public int FreeTrainingResetsCount { get; set; }

    /// <summary>
    /// Null when the soldier is not wounded.
    /// </summary>
    public Wound Wound { get; set; }

    /// <summary>
    /// Null when the soldier is not training.
    /// </summary>
    public Training Training { get; set; }

    public AbstractSoldierData ToAbstractSoldier()
    {
        return new AbstractSoldierData(this);
    }
}
