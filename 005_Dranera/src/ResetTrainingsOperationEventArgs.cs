using Dranera.PocketTroopers.Common;

/// <summary>
/// Reply to a training reset: the soldier and resources, plus the army's free resets left.
/// </summary>
public sealed class ResetTrainingsOperationEventArgs : SoldierOperationEventArgs
{
    public ResetTrainingsOperationEventArgs(SoldierData soldierData, Money money, int skillPoints, int armyFreeTrainingResetsCount)
        : base(soldierData, money, skillPoints)
    {
        this.ArmyFreeTrainingResetsCount = armyFreeTrainingResetsCount;
    }

    public int ArmyFreeTrainingResetsCount { get; private set; }
}
