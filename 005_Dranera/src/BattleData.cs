using System.Collections.Generic;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;

/// <summary>
/// One fought battle as the client plays it back: the simulation with its action logs, both
/// squads, the player's soldiers after the battle and the reward.
/// </summary>
public class BattleData
{
    public string Id { get; set; }

    public SimulationInfo SimulationInfo { get; set; }

    public SquadInfo PlayerSquadInfo { get; set; }

    public SquadInfo OpponentSquadInfo { get; set; }

    public List<SoldierBattleResultData> PlayerArmyResult { get; set; }

    public PlayerReward Reward { get; set; }

    public BattleResult BattleResult { get; set; }

    public BattleLocationName BattleLocationName { get; set; }

    public Camp PlayerCamp { get; set; }

    public TauntName? Taunt { get; set; }

    public string PlayerArmyName
    {
        get { return PlayerSquadInfo.Name; }
    }

    public string OpponentArmyName
    {
        get { return OpponentSquadInfo.Name; }
    }
}
