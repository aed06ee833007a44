/*
 * Runs a two-wave tutorial battle from JSON text assets loaded through Resources. InitiateBattle
 * deserializes the current wave asynchronously and revives its soldiers. It then moves the game
 * into a battle location on the Multiwave scene, or raises BattleInitiateFailed if deserialization
 * reports an exception. ContinueBattle deserializes the same wave again, and also the next wave
 * while one exists, so the profile can carry the upcoming mission. It then raises
 * BattleLogReceived with a draw, zero reward and unwounded attacker soldiers. The shared
 * currentBattleIndex picks the wave and advances by one each time ContinueBattle finishes.
 */
using System;
using System.Linq;

using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.Unity.Common.Networking.Rest;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Implements tutorial battles mock api.
/// </summary>
public sealed class StoryArena : IBattleInitiator, IBattleLauncher
{
    /// <summary>
    /// Paths are relative to a Resources folder and carry no file extension, as Resources.Load
    /// expects.
    /// </summary>
    private const string TUTORIA_BATTLE_WAVE1_PATH = "StoryBattleWaves/TutorWave1";
    private const string TUTORIA_BATTLE_WAVE2_PATH = "StoryBattleWaves/TutorWave2";

    /// <summary>
    /// There is one entry per wave, indexed by currentBattleIndex. CurrentWave and WavesCount
    /// become the preparing state's wave index and total (wave 0 of 2, then wave 1 of 2), and
    /// Segments go to the BattleLocationBack.
    /// </summary>
    private readonly BattleInformation[] battleInformations = new[]
    {
        new BattleInformation(BattleLocationName.Tutorial)
        {
            CurrentWave = 0,
            WavesCount = 2,
            ResourcePath = TUTORIA_BATTLE_WAVE1_PATH,
            Segments = new[] { 1, 2, 3 }
        },
        new BattleInformation(BattleLocationName.Tutorial)
        {
            CurrentWave = 1,
            WavesCount = 2,
            ResourcePath = TUTORIA_BATTLE_WAVE2_PATH,
            Segments = new[] { 1, 2, 3 }
        }
    };

    /// <summary>
    /// Starts at 0 and is advanced only in ContinueBattle(SimulationInfo, PlayerProfileData), after
    /// the current wave's BattleData is built.
    /// </summary>
    private int currentBattleIndex;

    /// <summary>
    /// Raised when <see cref="StoryArena"/> receives log from server.
    /// </summary>
    public event Action<BattleLogReceivedEventArgs> BattleLogReceived;

    /// <summary>
    /// Raised only with BattleInitiateFailedReason.Other, when the InitiateBattle deserialization
    /// ends with an exception.
    /// </summary>
    public event Action<BattleInitiateFailedReason> BattleInitiateFailed;

    private BattleInformation CurrentBattleInfo
    {
        get
        {
            return battleInformations[currentBattleIndex];
        }
    }

    /// <summary>
    /// Null when the current wave is the last: at index 1, nextIndex is 2, which is not below
    /// Length 2.
    /// </summary>
    private BattleInformation NextBattleInfo
    {
        get
        {
            var nextIndex = currentBattleIndex + 1;
            if (nextIndex < battleInformations.Length)
            {
                return battleInformations[nextIndex];
            }

            return null;
        }
    }

    /// <summary>
    /// Initiates battle locally.
    /// </summary>
    public void InitiateBattle()
    {
        // Subscribing before Run attaches the handler even if Finished is raised during Run.
        var deserialization = GetSimulationInfoDeserialization(CurrentBattleInfo.ResourcePath);
        deserialization.Finished += InitiateBattleDeserialization_Finished;
        deserialization.Run();
    }

    /// <summary>
    /// Continues battle locally.
    /// </summary>
    public void ContinueBattle(System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<SoldierIdentity, SoldierIdentity>> defaultTargets)
    {
        // The current wave's JSON is read again, because the SimulationInfo that InitiateBattle
        // built is not kept.
        var deserialization = GetSimulationInfoDeserialization(CurrentBattleInfo.ResourcePath);
        deserialization.Finished += ContinueBattleDeserialization_Finished;
        deserialization.Run();
    }

    /// <summary>
    /// Leaving a tutorial battle does nothing.
    /// </summary>
    public void LeaveBattle()
    {
    }

    private IDeserialization GetSimulationInfoDeserialization(string resourcePath)
    {
        // A new serializer is made per call, so ActionLogParametersConverter is registered once on
        // each serializer and never piles up on a shared one.
        var json = (TextAsset)Resources.Load(resourcePath);
        var serializer = new JSONSerializer();
        serializer.Settings.Converters.Add(new ActionLogParametersConverter());

        var deserialization = new AsyncDeserialization(serializer, json.text, typeof(SimulationInfo));

        return deserialization;
    }

    private void InitiateBattleDeserialization_Finished(IDeserialization deserialization)
    {
        if (deserialization.Exception != null)
        {
            // Failure is reported through BattleInitiateFailed, and the location is left
            // unchanged.
            OnInitiateBattleError();
            return;
        }

        var simulationInfo = (SimulationInfo)deserialization.Data;
        var game = GameContext.Game;
        // CurrentBattleInfo is read after the asynchronous load, so it reflects currentBattleIndex
        // at completion time.
        var preparingStateData = CreateBattlePreparingStateData(simulationInfo, CurrentBattleInfo);
        var nextLocation = new BattleLocation(game, preparingStateData, this, BattlePlaybackType.FirstTime);

        game.ChangeLocation(nextLocation, Scene.Multiwave, false);
    }

    private void ContinueBattleDeserialization_Finished(IDeserialization deserialization)
    {
        var simulationInfo = (SimulationInfo)deserialization.Data;

        // At index 0 a next wave exists, so wave two's JSON is loaded and the profile carries its
        // preparing data with IsCompleted false. At index 1 there is none, so the campaign is
        // marked completed with no mission.
        if (NextBattleInfo != null)
        {
            var nextDeserialization = GetSimulationInfoDeserialization(NextBattleInfo.ResourcePath);
            // The lambda captures the current wave's SimulationInfo so it reaches the handler
            // together with the next wave's result.
            nextDeserialization.Finished += (result) => NextPlayerProfileDeserialization_Finished(result, simulationInfo);
            nextDeserialization.Run();
        }
        else
        {
            ContinueBattle(simulationInfo);
        }
    }

    private void NextPlayerProfileDeserialization_Finished(IDeserialization deserialization, SimulationInfo currentSimulationInfo)
    {
        var simulationInfo = (SimulationInfo)deserialization.Data;
        // NextBattleInfo still means the following wave here, since the index advances only later,
        // in ContinueBattle.
        var profile = new PlayerProfileData
        {
            CampaignProgressData = new CampaignProgressData
            {
                IsCompleted = false
            },
            CurrentMissionData = CreateBattlePreparingStateData(simulationInfo, NextBattleInfo)
        };

        ContinueBattle(currentSimulationInfo, profile);
    }

    private void ContinueBattle(SimulationInfo simulationInfo)
    {
        var profile = new PlayerProfileData
        {
            CampaignProgressData = new CampaignProgressData
            {
                IsCompleted = true
            },
            CurrentMissionData = null
        };

        ContinueBattle(simulationInfo, profile);
    }

    private void ContinueBattle(SimulationInfo simulationInfo, PlayerProfileData profile)
    {
        // BattleData uses CurrentBattleInfo before the increment, so its location name belongs to
        // the wave just played.
        var battleData = CreateBattleData(simulationInfo, CurrentBattleInfo);
        var eventArgs = new BattleLogReceivedEventArgs(battleData, profile);

        // The index is advanced before the event is raised, so handlers already see the next wave
        // as current, and a later InitiateBattle loads it.
        currentBattleIndex++;
        OnBattleLogReceived(eventArgs);
    }

    private BattleData CreateBattleData(SimulationInfo simulationInfo, BattleInformation battleInformation)
    {
        var battleInfo = simulationInfo.BattleInfo;
        // The player is always the attacker. The result is a fixed Draw with zero reward and no id
        // or taunt, whatever the simulation's outcome.
        var battleData = new BattleData
        {
            SimulationInfo = simulationInfo,
            PlayerSquadInfo = battleInfo.AttackerSquad,
            OpponentSquadInfo = battleInfo.DefenderSquad,
            PlayerArmyResult = GetPlayerArmyResult(battleInfo),
            Id = null,
            Reward = GetZeroReward(),
            BattleResult = BattleResult.Draw,
            BattleLocationName = battleInformation.LocationName,
            PlayerCamp = Camp.Attacker,
            Taunt = null,
        };

        return battleData;
    }

    private BattlePreparingStateData CreateBattlePreparingStateData(SimulationInfo simulationInfo, BattleInformation battleInformation)
    {
        var preparingTimer = new QuickTimer();
        // GetStartBattleInfo changes simulationInfo.BattleInfo in place and returns that same
        // object, so the translated name below also lands on it.
        var battleInfo = GetStartBattleInfo(simulationInfo);
        var battleLocationBack = new BattleLocationBack(battleInformation.LocationName)
        {
            Segments = battleInformation.Segments
        };

        battleInfo.AttackerSquad.Name = Loc.GetTranslation("Battle", battleInfo.AttackerSquad.Name);
        preparingTimer.Start(TimeSpan.FromDays(1));

        return new BattlePreparingStateData
        {
            BattleType = BattleType.Tutorial,
            BattleLocationBack = battleLocationBack,
            BattleInfo = battleInfo,
            PreparingTimer = preparingTimer,
            CurrentWaveIndex = battleInformation.CurrentWave,
            WavesCount = battleInformation.WavesCount,
            CurrentReward = GetZeroReward(),
            MissionId = string.Empty
        };
    }

    /// <summary>
    /// Copies the soldier's starting level and weapon and current health points, with experience,
    /// experience reward and kills reward all zero.
    /// </summary>
    private SoldierBattleResultData CreateSoldierBattleResultData(SoldierInfo soldierInfo, Wound wound)
    {
        var data = new SoldierBattleResultData
        {
            Id = soldierInfo.Identity.Id,
            Class = soldierInfo.Class,
            Level = soldierInfo.StartLevel,
            Genome = soldierInfo.Genome,
            Name = soldierInfo.FullName.FirstName,
            Nickname = soldierInfo.FullName.Nickname,
            Surname = soldierInfo.FullName.LastName,
            Accuracy = soldierInfo.Accuracy,
            Attack = soldierInfo.Attack,
            Defense = soldierInfo.Defense,
            MaxHealth = soldierInfo.MaxHealth,
            HealthPoints = soldierInfo.HealthPoints,
            Experience = 0,
            ExperienceReward = 0,
            KillsReward = 0,
            PreferredWeapon = soldierInfo.StartWeapon,
            Skills = soldierInfo.Skills.ToArray(),
            BrokenSkills = soldierInfo.BrokenSkills.Select(item => item.ToEntity()).ToArray(),
            Wound = wound,
            WoundName = soldierInfo.FatalWound,
            IsDead = soldierInfo.IsDead
        };

        return data;
    }

    private PlayerReward GetZeroReward()
    {
        var reward = new PlayerReward
        {
            Money = Money.Zero,
            GameRating = 0,
            SkillPoints = 0
        };

        return reward;
    }

    private System.Collections.Generic.List<SoldierBattleResultData> GetPlayerArmyResult(BattleInfo battleInfo)
    {
        var playerArmyResult = new System.Collections.Generic.List<SoldierBattleResultData>();
        // Only the attacker camp's soldiers are reported, matching PlayerCamp = Camp.Attacker.
        var playerSoldiers = battleInfo.GetSoldiers(Camp.Attacker);

        foreach (var iterateSoldier in playerSoldiers)
        {
            var iterateWound = new Wound(WoundName.None, new QuickTimer());
            var iterateData = CreateSoldierBattleResultData(iterateSoldier, iterateWound);
            playerArmyResult.Add(iterateData);
        }

        return playerArmyResult;
    }

    private BattleInfo GetStartBattleInfo(SimulationInfo simulationInfo)
    {
        var battleInfo = simulationInfo.BattleInfo;
        // Every soldier of every squad, defenders included, is made alive at MaxHealth, whatever
        // the JSON recorded.
        foreach (var iterateSquad in battleInfo.Squads)
        {
            foreach (var iterateSoldier in iterateSquad.Soldiers)
            {
                iterateSoldier.IsDead = false;
                iterateSoldier.Health = iterateSoldier.MaxHealth;
            }
        }

        return battleInfo;
    }

    private void OnBattleLogReceived(BattleLogReceivedEventArgs e)
    {
        // Checks for subscribers, so raising the event with none does nothing instead of throwing.
        if (BattleLogReceived != null)
        {
            BattleLogReceived(e);
        }
    }

    private void OnInitiateBattleError()
    {
        if (BattleInitiateFailed != null)
        {
            BattleInitiateFailed(BattleInitiateFailedReason.Other);
        }
    }

    /// <summary>
    /// Holds the fixed description of one wave: its location, Resources path, zero-based wave
    /// number, wave total and segments.
    /// </summary>
    private class BattleInformation
    {
        public BattleInformation(BattleLocationName locationName)
        {
            this.LocationName = locationName;
        }

        public int CurrentWave { get; set; }

        public BattleLocationName LocationName { get; private set; }

        public string ResourcePath { get; set; }

        public System.Collections.Generic.IEnumerable<int> Segments { get; set; }

        public int WavesCount { get; set; }
    }
}
