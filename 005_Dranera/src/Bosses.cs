/*
 * Keeps the boss missions on offer and starts a battle for the selected one. SetBosses replaces
 * the list and then raises BossMissionsChanged. InitiateBattle asks the server to start
 * SelectedMissionId. On success, GoToBattleLocation moves the game to the battle; on a mission
 * error, BattleInitiateFailed is raised with reason Other. The two log overrides record boss
 * mission results for analytics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common;

/// <summary>
/// Boss missions: the bosses on offer and the one picked. A new list of bosses is announced
/// through BossMissionsChanged.
/// </summary>
public class Bosses : BattleLauncher, IBattleInitiator
{
    private readonly Game game;

    private readonly IBossComponent bossComponent;

    private IList<BossOpponent> bosses = new List<BossOpponent>();

    public Bosses(Game game, Player player, IBossComponent bossComponent)
        : base(player, bossComponent)
    {
        this.game = game;
        this.bossComponent = bossComponent;
    }

    public event Action<Bosses> BossMissionsChanged;

    public event Action<BattleInitiateFailedReason> BattleInitiateFailed;

    /// <summary>
    /// Must be set before InitiateBattle.
    /// </summary>
    public string SelectedMissionId { get; set; }

    /// <summary>
    /// True while a boss is on offer; an entry may be null where a boss was removed.
    /// </summary>
    public bool HasMissions
    {
        get { return bosses.Any(boss => boss != null); }
    }

    public IList<BossOpponent> GetBosses()
    {
        // Returns the stored list itself, so a caller that changes it changes the bosses held
        // here.
        return bosses;
    }

    public void SetBosses(IList<BossOpponent> bossOpponents)
    {
        bosses = bossOpponents;

        // The delegate is copied first, so a handler removed between the check and the call cannot
        // leave it null.
        Action<Bosses> handler = BossMissionsChanged;
        if (handler != null)
        {
            handler(this);
        }
    }

    public void InitiateBattle()
    {
        InitiateBossMissionOperation operation = bossComponent.InitiateMission(SelectedMissionId);
        // Both handlers are subscribed before Send, so they are in place whatever reply comes
        // back.
        operation.Succeeded += e => GoToBattleLocation(e.BattlePreparingStateData);
        operation.InitiateMissionError += () => OnBattleInitiateFailed(BattleInitiateFailedReason.Other);
        operation.Send();
    }

    public void GoToBattleLocation(BattlePreparingStateData data)
    {
        // Takes the mission id from the server data, so SelectedMissionId names the battle entered
        // even when this is called directly rather than through InitiateBattle.
        SelectedMissionId = data.MissionId;
        var location = new BattleLocation(game, data, this, BattlePlaybackType.FirstTime);
        game.ChangeLocation(location, Scene.Multiwave, false);
    }

    protected override void LogContinueBattleSucceeded(BattleResult result)
    {
        AnalyticLogger.LogBattle(BattleType.BossMission, result);
    }

    protected override void LogLeaveBattle()
    {
        // Leaving a boss battle is logged as its own result, BattleResult.LeftBattle.
        AnalyticLogger.LogBattle(BattleType.BossMission, BattleResult.LeftBattle);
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
