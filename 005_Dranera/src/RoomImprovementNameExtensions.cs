/*
 * Extension methods on RoomImprovementName. GetContainingRoom finds the owning room by scanning
 * each room's improvement configurations in enum order. ToLocalizedName builds a translation key
 * from the enum's numeric value.
 */
using System;
using Dranera.PocketTroopers.Common;

public static class RoomImprovementNameExtensions
{
    /// <summary>
    /// The room whose configuration lists the improvement.
    /// </summary>
    public static RoomName GetContainingRoom(this RoomImprovementName improvementName)
    {
        var configProvider = new GameConfigProvider();
        // The first room in enum order that lists the improvement wins, and every call rescans all
        // rooms.
        foreach (RoomName roomName in Enum.GetValues(typeof(RoomName)))
        {
            foreach (var improvementConfig in configProvider.GetRoomImprovementConfigs(roomName))
            {
                if (improvementConfig.Name == improvementName)
                {
                    return roomName;
                }
            }
        }

        // Reached only when no room's configuration lists the improvement.
        throw new ArgumentException(string.Format("No room has the improvement {0}.", improvementName));
    }

    public static string ToLocalizedName(this RoomImprovementName improvementName)
    {
        // The key uses the numeric value; for example, value 3 gives "Improvement3DisplayName".
        return Loc.GetTranslation("Rooms", string.Format("Improvement{0}DisplayName", (int)improvementName));
    }
}
