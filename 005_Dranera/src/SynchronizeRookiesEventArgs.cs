using Dranera.PocketTroopers.Common;

/// <summary>
/// Reply to the rookies refresh that follows the field's timer; handled like a paid refresh.
/// </summary>
public sealed class SynchronizeRookiesEventArgs : RecruitmentFieldEventArgs
{
    public SynchronizeRookiesEventArgs(TrainingFieldData trainingFieldData, Money money, int skillPoints)
        : base(trainingFieldData, money, skillPoints)
    {
    }
}
