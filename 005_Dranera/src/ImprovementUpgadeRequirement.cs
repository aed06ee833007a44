using Dranera.PocketTroopers.Common;

/// <summary>
/// What an improvement needs before its next level can be bought: another improvement at a
/// minimal level, or nothing. Check tells whether a military base meets it.
/// </summary>
public class ImprovementUpgadeRequirement
{
    public ImprovementUpgadeRequirement(RoomImprovementName? requiredImprovement, int requiredImprovementLevel)
    {
        RequiredImprovement = requiredImprovement;
        RequiredImprovementLevel = requiredImprovementLevel;
        IsConditionSatisfied = !requiredImprovement.HasValue;
    }

    public RoomImprovementName? RequiredImprovement { get; private set; }

    public int RequiredImprovementLevel { get; private set; }

    /// <summary>
    /// The display name of the required improvement; empty when none is required.
    /// </summary>
    public string RequiredImprovementName
    {
        get
        {
            return RequiredImprovement.HasValue
                ? Loc.GetTranslation("Rooms", string.Format("Improvement{0}DisplayName", (int)RequiredImprovement.Value))
                : string.Empty;
        }
    }

    public bool IsConditionSatisfied { get; private set; }

    public void Check(MilitaryBase militaryBase)
    {
        IsConditionSatisfied = !RequiredImprovement.HasValue
            || militaryBase.GetImprovement(RequiredImprovement.Value).Level >= RequiredImprovementLevel;
    }
}
