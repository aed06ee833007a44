using System;
using Dranera.PocketTroopers.Common;

/// <summary>
/// Reply to a rookies request: the new recruitment field and the player's money and skill points.
/// </summary>
public class RecruitmentFieldEventArgs : EventArgs
{
    public RecruitmentFieldEventArgs(TrainingFieldData trainingFieldData, Money money, int skillPoints)
    {
        this.TrainingFieldData = trainingFieldData;
        this.Money = money;
        this.SkillPoints = skillPoints;
    }

    public TrainingFieldData TrainingFieldData { get; private set; }

    public Money Money { get; private set; }

    public int SkillPoints { get; private set; }
}
