using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;
using Host;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class PlaybackTests
{
    [Fact]
    public void ABattleFromTheServerPlaysToItsEndAndTheEndScreenShowsTheResultAndReward()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            Arena arena = session.Game.Arena;
            bool listed = false;
            arena.OpponentsReceivedSuccessfully += () => listed = true;
            arena.GetBattleOpponents();
            session.RunUntil(() => listed, "the raid opponents");
            arena.SelectOpponent(arena.ActiveOpponents[0].RaidOpponentData.Id);
            arena.InitiateBattle();
            Wait(session, () => CurrentScreen is SetupBattleMenuScreen, "the battle's preparation");
            Battle battle = ((BattleLocation)session.Game.CurrentLocation).Battle;

            Tap("FightButton");
            Wait(session, () => CurrentScreen is EndBattleMenuScreen, "the end of the battle");
            Tap("SkipButton");

            BattleInfo end = battle.CurrentSimulationInfo.BattleInfo;
            var soldiers = battle.PlayerSquad.Soldiers.Concat(battle.OpponentSquad.Soldiers);
            Assert.Equal(Healths(end.Squads.SelectMany(squad => squad.Soldiers).Select(s => Tuple.Create(s.Identity, s.IsDead ? 0 : s.Health))), Healths(soldiers.Select(s => Tuple.Create(s.Identity, s.Health))));
            Assert.Equal(Share(end.AttackerSquad), Bar("AttackerHealthBar"), 3);
            Assert.Equal(Share(end.DefenderSquad), Bar("DefenderHealthBar"), 3);
            PlayerReward reward = battle.BattleData.Reward;
            Assert.Equal(end.AttackerSquad.BattleResult.ToString(), Text("Result"));
            Assert.Equal((reward.Money ?? Money.Zero).Virtual.ToString(), Text("Cash"));
            Assert.Equal(reward.GameRating.ToString(), Text("Rating"));
            Assert.Equal(reward.GameRating, session.Server.Players.Single().GameRating);
        }
    }

    [Fact]
    public void ANewPlayerWithTheTutorialOnPlaysTheStoryBattleFromTheShippedWaves()
    {
        using (var session = new GameSession())
        {
            DebugConfiguration.Instance.IsTutorialEnabled = true;
            try
            {
                session.Boot();
                var player = new HostPlayer("unused");
                Wait(session, () => { player.Step(); return CurrentScreen is SetupBattleMenuScreen; }, "the story battle's preparation");
                Battle battle = ((BattleLocation)session.Game.CurrentLocation).Battle;
                var waveEnds = new List<string>();
                BattleVisualizer.Instance.BattleFinished += () => waveEnds.Add(Healths(battle.PlayerSquad.Soldiers.Concat(battle.OpponentSquad.Soldiers).Select(s => Tuple.Create(s.Identity, s.Health))));

                Tap("FightButton");
                Wait(session, () => waveEnds.Count == 1 && CurrentScreen is SetupBattleMenuScreen, "the second wave's preparation");
                Tap("FightButton");
                Wait(session, () => CurrentScreen is EndBattleMenuScreen, "the end of the story battle");

                Assert.Equal(new[] { EndState("TutorWave1"), EndState("TutorWave2") }, waveEnds);
                Assert.Empty(session.Server.Players);
            }
            finally
            {
                DebugConfiguration.Instance.IsTutorialEnabled = false;
            }
        }
    }

    [Fact]
    public void TheTutorialsPartsAdvanceAsTheirConditionsAreMetAndTheProgressReachesTheServer()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            DebugConfiguration.Instance.IsTutorialEnabled = true;
            try
            {
                session.Restart();
                session.RunUntil(new HostPlayer("unused").Step, "the military base");
                var progress = session.Server.Players.Single().TutorialProgress;
                session.RunUntil(() => progress.Count == 1, "the first part's progress");
                EngineLoop.RunFrames(30);
                Assert.Equal(new[] { "MilitaryBase" }, progress);

                Arena arena = session.Game.Arena;
                bool listed = false;
                arena.OpponentsReceivedSuccessfully += () => listed = true;
                arena.GetBattleOpponents();
                session.RunUntil(() => listed, "the raid opponents");
                arena.SelectOpponent(arena.ActiveOpponents[0].RaidOpponentData.Id);
                arena.InitiateBattle();
                session.RunUntil(() => progress.Count == 2, "the preparation part's progress");
                Assert.IsType<SetupBattleMenuScreen>(CurrentScreen);
                Tap("FightButton");
                session.RunUntil(() => progress.Count == 3, "the end of battle part's progress");

                Assert.IsType<EndBattleMenuScreen>(CurrentScreen);
                Assert.Equal(new[] { "MilitaryBase", "BattlePreparation", "EndBattle" }, progress);
            }
            finally
            {
                DebugConfiguration.Instance.IsTutorialEnabled = false;
            }
        }
    }

    private static MenuScreen CurrentScreen
    {
        get { return MenuScreensController.Instance != null ? MenuScreensController.Instance.CurrentScreen : null; }
    }

    /// <summary>
    /// The story's waves are read on a worker thread; the engine's frames take no time, so each
    /// frame gives that thread a moment.
    /// </summary>
    private static void Wait(GameSession session, Func<bool> condition, string what)
    {
        session.RunUntil(() => { Thread.Sleep(1); return condition(); }, what, 5000);
    }

    private static void Tap(string buttonName)
    {
        var button = UnityEngine.Object.FindObjectsOfType(typeof(UIEventButton), false).Cast<UIEventButton>().Single(b => b.name == buttonName);
        UICamera.Notify(button.gameObject, "OnClick", null);
    }

    private static float Share(SquadInfo squad)
    {
        return (float)squad.Soldiers.Sum(s => s.IsDead ? 0 : s.Health) / squad.Soldiers.Sum(s => s.MaxHealth);
    }

    private static float Bar(string name)
    {
        return Find<BattleHealthBarView>(name).GetComponentsInChildren<UISlider>(true).Single().value;
    }

    private static string Text(string labelName)
    {
        return Find<UILabel>(labelName).text;
    }

    private static T Find<T>(string name) where T : Component
    {
        return UnityEngine.Object.FindObjectsOfType(typeof(T), true).Cast<T>().Single(item => item.name == name);
    }

    private static string Healths(IEnumerable<Tuple<SoldierIdentity, int>> soldiers)
    {
        return string.Join(" ", soldiers.OrderBy(s => s.Item1.Camp).ThenBy(s => s.Item1.Id).Select(s => s.Item1 + "=" + s.Item2));
    }

    /// <summary>
    /// The soldiers' health at the end of a shipped wave, as its battle log says.
    /// </summary>
    private static string EndState(string wave)
    {
        var log = JObject.Parse(File.ReadAllText(Path.Combine(EngineLoop.ResourcesPath, "StoryBattleWaves", wave + ".json")));
        var soldiers = log["BattleInfo"]["Squads"].SelectMany(squad => squad["AllSoldiers"]);
        return Healths(soldiers.Select(s => Tuple.Create(new SoldierIdentity((int)s["Identity"]["Id"], (Camp)(int)s["Identity"]["Camp"]), (bool)s["IsDead"] ? 0 : (int)s["Health"])));
    }
}
