/// <summary>
/// The briefing of a mission; MissionData is set before the screen is shown.
/// </summary>
public class MissionBriefingScreen : MenuScreen
{
    public MissionVisulaizationData MissionData { get; set; }
}
