/*
 * Keeps the player's battle reports in memory and drives the history requests through the history
 * component; each request is an async operation that gets its handlers and is then sent.
 * LoadHistory replaces the stored reports and marks the history up to date. Collecting a defence
 * reward updates the player's resources and flags the matching report. GetOpponent stores the
 * battle id that InitiateBattle later sends for revenge, so GetOpponent must run first. Replays,
 * revenge starts and ContinueBattle move the game to the Multiwave scene, while the BattleLauncher
 * base fights and leaves waves, which are logged here as revenge battles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common;

/// <summary>
/// The player's battle reports: replaying a battle, collecting the reward of a defence and taking
/// revenge on an attacker. Revenge is started from the battle picked by GetOpponent.
/// </summary>
public class BattleHistory : BattleLauncher, IBattleHistory
{
    private readonly Game game;

    private readonly IBattlesHistoryComponent battlesHistoryComponent;

    /// <summary>
    /// Starts empty so NewAttacksCount and BattleReports work before LoadHistory has answered. A
    /// loaded answer replaces the reports whole rather than merging them.
    /// </summary>
    private BattleReport[] battleReports = new BattleReport[0];

    /// <summary>
    /// The same component is both the history source here and the mission component the base class
    /// uses to continue and leave battles.
    /// </summary>
    public BattleHistory(Game game, Player player, IBattlesHistoryComponent battlesHistoryComponent)
        : base(player, battlesHistoryComponent)
    {
        this.game = game;
        this.battlesHistoryComponent = battlesHistoryComponent;
    }

    public event Action BattlesHistoryLoaded;

    public event Action<OpponentData> OpponentReceivedSuccessfully;

    public event Action OpponentHasShieldError;

    public event Action<BattleInitiateFailedReason> BattleInitiateFailed;

    /// <summary>
    /// False until the first LoadHistory succeeds; nothing here sets it back to false.
    /// </summary>
    public bool IsHistoryUpToDate { get; private set; }

    /// <summary>
    /// Attacks on the player whose defence reward is not collected yet.
    /// </summary>
    public int NewAttacksCount
    {
        get { return battleReports.Count(report => !report.IsAttacker && !report.IsDefenseRewardCollected); }
    }

    public string SelectedBattleId { get; private set; }

    public IEnumerable<BattleReport> BattleReports
    {
        get { return battleReports; }
    }

    public void LoadHistory()
    {
        IAsyncOperation<BattlesReportsReceivedEventArgs> operation = battlesHistoryComponent.GetBattlesReports();
        operation.Succeeded += BattlesReportsOperation_Succeeded;
        operation.Send();
    }

    public void ReplayBattle(string battleId)
    {
        IAsyncOperation<BattleData> operation = battlesHistoryComponent.ReplayBattle(battleId);
        // A replay gets no launcher, so the battle is only played back, not fought.
        operation.Succeeded += battleData => game.ChangeLocation(new BattleLocation(game, battleData, BattlePlaybackType.Replay), Scene.Multiwave, false);
        operation.Send();
    }

    public void GetOpponent(string opponentId, string battleId)
    {
        // Stored before the request is sent, so it stays set even if the request fails;
        // InitiateBattle reads it.
        SelectedBattleId = battleId;
        GetOpponentOperation operation = battlesHistoryComponent.GetOpponent(opponentId);
        operation.Succeeded += GetOpponentOperation_Succeeded;
        // A shielded opponent only raises the event here; the selected battle id is kept.
        operation.OpponentHasShieldError += () => Raise(OpponentHasShieldError);
        operation.Send();
    }

    /// <summary>
    /// Once the reward arrived the player takes the resources the answer carries and the report of
    /// the battle is marked collected.
    /// </summary>
    public void CollectDefenseReward(string battleId)
    {
        IAsyncOperation<PlayerResourcesEventArgs> operation = battlesHistoryComponent.CollectDefenseReward(battleId);
        operation.Succeeded += e =>
        {
            Player.SetResources(e.Money, e.SkillPoints);
            // The report must be among the loaded ones, since First throws when none has this id.
            battleReports.First(report => report.BattleId == battleId).IsDefenseRewardCollected = true;
        };
        operation.Send();
    }

    /// <summary>
    /// Takes revenge for the battle picked by GetOpponent.
    /// </summary>
    public void InitiateBattle()
    {
        InitiateRevengeOperation operation = battlesHistoryComponent.InitiateRevenge(SelectedBattleId);
        // On success the new mission state is entered as a first-time battle with this object as
        // its launcher.
        operation.Succeeded += e => GoToBattleLocation(e.BattlePreparingStateData);
        operation.InitiateBattleError += () => OnBattleInitiateFailed(BattleInitiateFailedReason.Other);
        // A shielded opponent raises both the shield event and the initiate failure with
        // OpponentHasShield.
        operation.OpponentHasShieldError += InitiateOperation_OpponentHasShieldError;
        operation.Send();
    }

    /// <summary>
    /// Goes back to the revenge the player was fighting.
    /// </summary>
    public void ContinueBattle()
    {
        // Uses the mission data the player already holds, so a revenge must be in progress.
        GoToBattleLocation(Player.CurrentMissionData);
    }

    public void GoToBattleLocation(BattlePreparingStateData data)
    {
        var location = new BattleLocation(game, data, this, BattlePlaybackType.FirstTime);
        game.ChangeLocation(location, Scene.Multiwave, false);
    }

    protected override void LogContinueBattleSucceeded(BattleResult result)
    {
        AnalyticLogger.LogBattle(BattleType.Revenge, result);
    }

    protected override void LogLeaveBattle()
    {
        AnalyticLogger.LogBattle(BattleType.Revenge, BattleResult.LeftBattle);
    }

    private void BattlesReportsOperation_Succeeded(BattlesReportsReceivedEventArgs e)
    {
        battleReports = e.BattleReports;
        IsHistoryUpToDate = true;
        Raise(BattlesHistoryLoaded);
    }

    private void GetOpponentOperation_Succeeded(OpponentData opponentData)
    {
        Action<OpponentData> handler = OpponentReceivedSuccessfully;
        if (handler != null)
        {
            handler(opponentData);
        }
    }

    private void OnBattleInitiateFailed(BattleInitiateFailedReason reason)
    {
        Action<BattleInitiateFailedReason> handler = BattleInitiateFailed;
        if (handler != null)
        {
            handler(reason);
        }
    }

    private void InitiateOperation_OpponentHasShieldError()
    {
        // Listeners of the shield event hear first, then those of the general failure event.
        Raise(OpponentHasShieldError);
        OnBattleInitiateFailed(BattleInitiateFailedReason.OpponentHasShield);
    }

    /// <summary>
    /// The event's value is read at the call, so an event without subscribers is null and skipped.
    /// </summary>
    private static void Raise(Action handler)
    {
        if (handler != null)
        {
            handler();
        }
    }
}
