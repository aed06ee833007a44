using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;
using Dranera.PocketTroopers.Common.Simulation;

/// <summary>
/// A battle the player takes part in. A prepared battle is fought wave by wave: between waves the
/// squad is prepared, ContinueBattle asks the launcher to fight the next wave, and its log arrives
/// as SimulationInfoReceived. The player holds the state of the wave to prepare (none after the
/// last one) and takes the profile each log carries. A battle built from a fought battle's data
/// only plays it back.
/// </summary>
public class Battle
{
    private readonly IBattleLauncher battleLauncher;

    private readonly IBattlePreparationComponent battlePreparationComponent;

    private readonly BasicPricesConfig prices = GetPrices();

    private BattlePreparingStateData preparingState;

    private bool isWaitingForLog;

    /// <summary>
    /// A battle that is fought through its waves, from the state the server sent for its first
    /// (or current) wave.
    /// </summary>
    public Battle(BattlePreparationContext context, IBattleLauncher battleLauncher, BattlePlaybackType battlePlaybackType)
    {
        BattlePreparingStateData data = context.BattlePreparingStateData;
        this.battleLauncher = battleLauncher;
        battlePreparationComponent = context.BattlePreparationComponent;
        preparingState = data;

        Settings = new BattleSettings(data.BattleLocationBack.LocationName, battlePlaybackType, null, true, data.MissionId);
        WavesCount = data.WavesCount;
        CurrentWave = data.CurrentWaveIndex + 1;
        PlayerSquad = CreateSquad(data.BattleInfo.AttackerSquad);
        OpponentSquad = CreateSquad(data.BattleInfo.DefenderSquad);
        BattleSquadPreparation = CreatePreparation(data);

        GameContext.Game.Player.Update(new PlayerProfileData { CurrentMissionData = data });
        this.battleLauncher.BattleLogReceived += BattleLauncher_BattleLogReceived;
    }

    /// <summary>
    /// A battle that was already fought, to be played back. Its squads hold the state the battle
    /// ended in; it is played from its start: every soldier alive, unhurt and without the health
    /// bonuses the log gives.
    /// </summary>
    public Battle(BattleData battleData, BattlePlaybackType battlePlaybackType)
    {
        BattleData = battleData;
        CurrentSimulationInfo = battleData.SimulationInfo;
        Settings = new BattleSettings(battleData.BattleLocationName, battlePlaybackType, battleData.Taunt, false, null);
        WavesCount = 1;
        CurrentWave = 1;
        PlayerSquad = CreateSquad(battleData.PlayerSquadInfo);
        OpponentSquad = CreateSquad(battleData.OpponentSquadInfo);
        foreach (BattleSoldier soldier in PlayerSquad.Soldiers.Concat(OpponentSquad.Soldiers))
        {
            soldier.ChangeHealth(soldier.MaxHealth);
        }

        foreach (ActionLog log in CurrentSimulationInfo.ActionLogs.Where(IsHealthBonus))
        {
            BattleSoldier soldier = GetSquad(log.SoldierId.Camp).Soldiers.First(item => item.Identity.Equals(log.SoldierId));
            soldier.AddMaxHealth(-(int)log.Parameters.GetParameter(LogKey.Amount));
        }

        Result = new BattleResultData(battleData.BattleResult, battleData.Reward, battleData.PlayerArmyResult);
    }

    /// <summary>
    /// Raised when the log of the wave just fought has arrived; CurrentSimulationInfo holds it.
    /// </summary>
    public event Action SimulationInfoReceived;

    /// <summary>
    /// Raised when a log arrives that no ContinueBattle asked for.
    /// </summary>
    public event Action BattleFlowDesynchronized;

    public BattleSettings Settings { get; private set; }

    public BattleSquad PlayerSquad { get; private set; }

    public BattleSquad OpponentSquad { get; private set; }

    public BattleSquadPreparation BattleSquadPreparation { get; private set; }

    public SimulationInfo CurrentSimulationInfo { get; private set; }

    /// <summary>
    /// The data of the last wave fought (or of the battle played back); null before that.
    /// </summary>
    public BattleData BattleData { get; private set; }

    /// <summary>
    /// One-based.
    /// </summary>
    public int CurrentWave { get; private set; }

    public int WavesCount { get; private set; }

    /// <summary>
    /// True once no wave follows the one fought last: after the last wave's log, or for a battle
    /// played back.
    /// </summary>
    public bool IsLastOrSingleBattle
    {
        get { return preparingState == null; }
    }

    /// <summary>
    /// How the battle ended; null until the last wave was fought, and when the player left it.
    /// </summary>
    public BattleResultData Result { get; private set; }

    public BattleSquad GetSquad(Camp camp)
    {
        return PlayerSquad.Camp == camp ? PlayerSquad : OpponentSquad;
    }

    /// <summary>
    /// Fights the next wave, each player soldier aiming first at its chosen default target.
    /// </summary>
    public void ContinueBattle()
    {
        var defaultTargets = preparingState.BattleInfo.AttackerSquad.Soldiers
            .Where(soldier => soldier.DefaultTarget != null)
            .Select(soldier => new KeyValuePair<SoldierIdentity, SoldierIdentity>(soldier.Identity, soldier.DefaultTarget))
            .ToList();
        isWaitingForLog = true;
        battleLauncher.ContinueBattle(defaultTargets);
    }

    public void LeaveBattle()
    {
        battleLauncher.BattleLogReceived -= BattleLauncher_BattleLogReceived;
        battleLauncher.LeaveBattle();
    }

    /// <summary>
    /// A soldier healed after the battle leaves the result without its wound.
    /// </summary>
    public void HealSoldier(int soldierId)
    {
        SoldierBattleResultData soldier = Result.PlayerSoldiersStateAfterBattle.FirstOrDefault(item => item.Id == soldierId);
        if (soldier != null)
        {
            soldier.Wound = new Wound(WoundName.None, new QuickTimer());
            soldier.WoundName = WoundName.None;
        }
    }

    /// <summary>
    /// The story's battles are fought before the server sent any configuration; they have the
    /// default prices.
    /// </summary>
    private static BasicPricesConfig GetPrices()
    {
        ClientConfig config = GameContext.Game.GameConfigurationStorage.Entity;
        return config != null ? config.BasicPricesConfig : new BasicPricesConfig();
    }

    private static bool IsHealthBonus(ActionLog log)
    {
        return log.ActionName == ActionName.ParameterBonus && (int)log.Parameters.GetParameter(LogKey.Parameter) == (int)BaseParameter.HealthPoints;
    }

    private BattleSquad CreateSquad(SquadInfo squadInfo)
    {
        return new BattleSquad(squadInfo, prices.BattleAirStrikeRefillPrice, prices.BattleHealingRefillPrice, prices.BattleResurrectionRefillPrice);
    }

    private BattleSquadPreparation CreatePreparation(BattlePreparingStateData data)
    {
        var timer = new BattlePreparationTimer(data.PreparingTimer);
        return new BattleSquadPreparation(PlayerSquad, timer, battlePreparationComponent);
    }

    /// <summary>
    /// The log's battle info holds the state the wave ended in; the squads keep the state the wave
    /// was fought from, and the playback brings them to its end. When another wave follows, they
    /// take its state once the playback has finished.
    /// </summary>
    private void BattleLauncher_BattleLogReceived(BattleLogReceivedEventArgs e)
    {
        if (!isWaitingForLog)
        {
            Raise(BattleFlowDesynchronized);
            return;
        }

        isWaitingForLog = false;
        BattleData = e.BattleData;
        CurrentSimulationInfo = BattleData.SimulationInfo;

        GameContext.Game.Player.Update(e.ProfileData);
        preparingState = e.ProfileData.CurrentMissionData;
        if (preparingState == null)
        {
            battleLauncher.BattleLogReceived -= BattleLauncher_BattleLogReceived;
            Settings.Taunt = BattleData.Taunt;
            Result = new BattleResultData(BattleData.BattleResult, BattleData.Reward, BattleData.PlayerArmyResult);
        }
        else
        {
            Singleton<BattleVisualizer>.Instance.BattleFinished += BattleVisualizer_BattleFinished;
        }

        Raise(SimulationInfoReceived);
    }

    private void BattleVisualizer_BattleFinished()
    {
        Singleton<BattleVisualizer>.Instance.BattleFinished -= BattleVisualizer_BattleFinished;
        CurrentWave = preparingState.CurrentWaveIndex + 1;
        PlayerSquad.Update(preparingState.BattleInfo.AttackerSquad);
        OpponentSquad.Update(preparingState.BattleInfo.DefenderSquad);
    }

    private static void Raise(Action handler)
    {
        if (handler != null)
        {
            handler();
        }
    }
}
