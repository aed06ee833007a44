using System.Collections.Generic;

/// <summary>
/// The player's progress in the campaign: its missions and the one to be fought next.
/// </summary>
public class CampaignProgressData
{
    public string Name { get; set; }

    public string MissionId { get; set; }

    public bool IsCompleted { get; set; }

    public List<MissionSummary> Missions { get; set; }
}
