using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;

/// <summary>
/// A battle waiting for its next wave: the squads as they stand, which wave comes, the reward so
/// far and the time left to prepare.
/// </summary>
public class BattlePreparingStateData
{
    public BattleType BattleType { get; set; }

    public BattleLocationBack BattleLocationBack { get; set; }

    public BattleInfo BattleInfo { get; set; }

    public string MissionId { get; set; }

    public int CurrentWaveIndex { get; set; }

    public int WavesCount { get; set; }

    public PlayerReward CurrentReward { get; set; }

    public QuickTimer PreparingTimer { get; set; }
}
