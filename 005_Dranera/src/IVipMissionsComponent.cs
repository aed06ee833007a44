/// <summary>
/// Starts premium daily missions; continuing and leaving come from IMissionComponent.
/// </summary>
public interface IVipMissionsComponent : IMissionComponent
{
    InitiateVipMissionOperation InitiateMission(string missionId);
}
