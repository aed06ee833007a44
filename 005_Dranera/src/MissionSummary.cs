using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

/// <summary>
/// A mission as the briefing shows it: its name, reward and enemies.
/// </summary>
public class MissionSummary
{
    public string Id { get; set; }

    public string Name { get; set; }

    public PlayerReward Reward { get; set; }

    public List<MissionEnemySummary> Enemies { get; set; }
}
