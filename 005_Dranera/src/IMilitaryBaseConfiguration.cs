/*
 * Reads military base settings for room improvements: config, upgrade requirement and cost per
 * level, initial and maximum level, per-level parameters, visibility and display text.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;

public interface IMilitaryBaseConfiguration
{
    RoomImprovementConfig GetRoomImprovementConfig(RoomImprovementName improvementName);

    ImprovementUpgadeRequirement GetUpgradeToLevelRequirement(RoomImprovementName improvementName, int improvementLevel);

    int GetImprovementMaxLevel(RoomImprovementName improvementName);

    int GetImprovementInitialLevel(RoomImprovementName improvementName);

    Money GetImprovementUpgradeCost(RoomImprovementName improvementName, int level);

    /// <summary>
    /// Every parameter name comes back as a double, so callers convert it to the unit they need.
    /// </summary>
    double GetImprovementParameter(RoomImprovementName improvementName, RoomImprovementParameterName roomImprovementParameterName, int level);

    bool GetImprovementVisibleState(RoomImprovementName improvementId);

    /// <summary>
    /// The description and the display name take the room as well as the improvement.
    /// </summary>
    string GetImprovementDescription(RoomName room, RoomImprovementName improvementName, int level);

    string GetImprovementDisplayName(RoomName room, RoomImprovementName improvementName);
}
