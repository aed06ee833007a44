/*
 * Lists the farm missions kept in the farm summary storage and starts a battle for the one in
 * SelectedMissionId. InitiateBattle sends the farm component's mission request. On success,
 * GoToBattleLocation moves the game to a first-time BattleLocation in the Multiwave scene. On an
 * initiate error, BattleInitiateFailed is raised with reason Other. The logging hooks record
 * battle results and leaving in analytics as farm mission battles.
 */
using System;
using System.Linq;
using Dranera.PocketTroopers.Common;

/// <summary>
/// Farm missions: the missions on offer, kept in the farm summary storage, and the one picked.
/// </summary>
public class Farm : BattleLauncher, IBattleInitiator
{
    private readonly Game game;

    private readonly FarmSummaryStorage farmSummaryStorage;

    private readonly IFarmComponent farmComponent;

    public Farm(Game game, Player player, FarmSummaryStorage farmSummaryStorage, IFarmComponent farmComponent)
        : base(player, farmComponent)
    {
        this.game = game;
        this.farmSummaryStorage = farmSummaryStorage;
        this.farmComponent = farmComponent;
    }

    public event Action<BattleInitiateFailedReason> BattleInitiateFailed;

    /// <summary>
    /// Must be set before InitiateBattle.
    /// </summary>
    public string SelectedMissionId { get; set; }

    public MissionSummary[] GetMissions()
    {
        return farmSummaryStorage.Entity.Missions.ToArray();
    }

    public MissionSummary GetMissionSummary(string missionId)
    {
        // Null entries are skipped. First throws InvalidOperationException when no mission has the
        // id, so only ids from the stored list may be passed.
        return farmSummaryStorage.Entity.Missions.First(mission => mission != null && mission.Id == missionId);
    }

    public void InitiateBattle()
    {
        InitiateFarmMissionOperation operation = farmComponent.InitiateMission(SelectedMissionId);
        // Both handlers are attached before Send, so they are in place whenever the operation
        // reports back.
        operation.Succeeded += e => GoToBattleLocation(e.BattlePreparingStateData);
        operation.InitiateBattleError += () => OnBattleInitiateFailed(BattleInitiateFailedReason.Other);
        operation.Send();
    }

    public void GoToBattleLocation(BattlePreparingStateData data)
    {
        // Takes the id from the server's battle data, so SelectedMissionId names the fought
        // mission even when this public method is reached without InitiateBattle.
        SelectedMissionId = data.MissionId;
        var location = new BattleLocation(game, data, this, BattlePlaybackType.FirstTime);
        game.ChangeLocation(location, Scene.Multiwave, false);
    }

    protected override void LogContinueBattleSucceeded(BattleResult result)
    {
        AnalyticLogger.LogBattle(BattleType.FarmMission, result);
    }

    protected override void LogLeaveBattle()
    {
        AnalyticLogger.LogBattle(BattleType.FarmMission, BattleResult.LeftBattle);
    }

    private void OnBattleInitiateFailed(BattleInitiateFailedReason reason)
    {
        Action<BattleInitiateFailedReason> handler = BattleInitiateFailed;
        if (handler != null)
        {
            handler(reason);
        }
    }
}
