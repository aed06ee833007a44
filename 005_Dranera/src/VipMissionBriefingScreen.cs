/// <summary>
/// Briefing screen with no members of its own; all its behavior comes from MissionBriefingScreen.
/// </summary>
public sealed class VipMissionBriefingScreen : MissionBriefingScreen
{
}
