/*
 * Starts VIP missions through the VIP component and moves the game to a battle location when the
 * start succeeds. It removes a mission from the summary storage when the initiate reports
 * VipMissionNotFoundError, or after a winning last wave. Each removal passes a captured config
 * version to DeleteMission, which ignores it if the storage version has changed since. Any
 * initiate error raises BattleInitiateFailed with Other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;

public sealed class VipMissions : BattleLauncher, IBattleInitiator
{
  private readonly Game game;
  private readonly VipMissionsSummaryStorage vipMissionsSummaryStorage;
  private IVipMissionsComponent vipMissionsComponent;

  /// <summary>
  /// Storage version captured on entering a battle location; ContinueMissionSucceededEventHandler
  /// deletes against this value, not the current one.
  /// </summary>
  private long currentVipMissionsVersions;

  public VipMissions(Game game, Player player,
    VipMissionsSummaryStorage vipMissionsSummaryStorage, IVipMissionsComponent vipMissionsComponent)
    : base(player, vipMissionsComponent)
  {
    this.game = game;
    this.vipMissionsComponent = vipMissionsComponent;
    this.vipMissionsSummaryStorage = vipMissionsSummaryStorage;
  }

  public event Action<BattleInitiateFailedReason> BattleInitiateFailed;

  public string SelectedMissionId { get; set; }

  public void InitiateBattle()
  {
    InitiateVipMissionOperation battlePreperationOperation = vipMissionsComponent.InitiateMission(SelectedMissionId);
    battlePreperationOperation.Succeeded += VipMissionsComponent_Succeeded;
    battlePreperationOperation.InitiateBattleError += Operation_InitiateBattleError;
    // Uses the storage version current when the mission is initiated.
    long initiatedVipMissionsVersion = vipMissionsSummaryStorage.ConfigVersion;
    // The lambda reads SelectedMissionId when the error fires, not when it is attached.
    battlePreperationOperation.VipMissionNotFoundError += () => vipMissionsSummaryStorage.DeleteMission(initiatedVipMissionsVersion, SelectedMissionId);
    battlePreperationOperation.Send();
  }

  public IList<MissionSummary> GetMissions()
  {
    // ToArray returns a new array, so changes to the result do not reach the stored list.
    return vipMissionsSummaryStorage.Entity.Missions.ToArray();
  }

  public MissionSummary GetMissionSummary(string missionId)
  {
    var missions = vipMissionsSummaryStorage.Entity.Missions;
    // First throws InvalidOperationException when no non-null summary has this id; null slots are
    // skipped.
    return missions.First(missionSummary => missionSummary != null && missionSummary.Id == missionId);
  }

  public void GoToBattleLocation(BattlePreparingStateData data)
  {
    // Capturing the version here means a later win deletes the mission only if the storage has not
    // moved to another version.
    currentVipMissionsVersions = vipMissionsSummaryStorage.ConfigVersion;
    SelectedMissionId = data.MissionId;

    IBattlePreparationComponent battlePreparationComponent = game.ComponentContainer.GetComponent<IBattlePreparationComponent>();
    BattlePreparationContext battlePreparationContext = new BattlePreparationContext(data, battlePreparationComponent);
    BattleLocation battleLocation = new BattleLocation(game, battlePreparationContext, this);
    game.ChangeLocation(battleLocation, Scene.MultiwaveDesert, false);
  }

  protected override void ContinueMissionSucceededEventHandler(PlayerProfileData profileData, BattleData battleData)
  {
    // The mission is deleted only after the winning final wave; an earlier wave or a loss keeps it
    // listed.
    if (IsLastWave(profileData) && IsWinWave(battleData))
    {
      vipMissionsSummaryStorage.DeleteMission(currentVipMissionsVersions, SelectedMissionId);
    }
  }

  protected override void LogContinueBattleSucceeded(BattleResult result)
  {
    AnalyticLogger.LogBattle(BattleType.VipCampaignMission, result);
  }

  protected override void LogLeaveBattle()
  {
    AnalyticLogger.LogBattle(BattleType.VipCampaignMission, BattleResult.Lost);
  }

  private void VipMissionsComponent_Succeeded(BattlePreparingStateEventArgs e)
  {
    GoToBattleLocation(e.BattlePreparingStateData);
  }

  private void Operation_InitiateBattleError()
  {
    OnInitiateBattleError();
  }

  private void OnInitiateBattleError()
  {
    Action<BattleInitiateFailedReason> handler = BattleInitiateFailed;
    if (handler != null)
    {
      handler(BattleInitiateFailedReason.Other);
    }
  }
}
