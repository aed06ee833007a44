/*
 * Client tests of battles: a raid battle played to its end screen, the tutorial story battle
 * against shipped wave files, tutorial progress reaching the server, leaving during preparation,
 * actions between campaign waves, skill repair after a loss, and replays of a simulated battle.
 * The tests drive the flow by tapping named UIEventButtons and by waiting with session.RunUntil on
 * the current menu screen or on the server's stored player. Battle states are compared as strings
 * built by Healths, which sorts soldiers by camp and then id, so the order the squads list them in
 * does not matter. On the simulation side a dead soldier's health counts as 0. Tutorial tests
 * switch the shared DebugConfiguration flag on and turn it off again in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.PocketTroopers.GameMechanics;
using Dranera.PocketTroopers.GameMechanics.Configuration;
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
            AttackFirstRaidOpponent(session);
            // The current location is a BattleLocation once the preparation screen is up; the cast
            // throws otherwise.
            Battle battle = ((BattleLocation)session.Game.CurrentLocation).Battle;

            Tap("FightButton");
            session.RunUntil(() => CurrentScreen is EndBattleMenuScreen, "the end of the battle");
            Tap("SkipButton");

            BattleInfo end = battle.CurrentSimulationInfo.BattleInfo;
            var soldiers = battle.PlayerSquad.Soldiers.Concat(battle.OpponentSquad.Soldiers);
            // The simulation's end state, with dead soldiers at 0, must match the health the
            // client's soldiers hold after playback.
            Assert.Equal(Healths(end.Squads.SelectMany(squad => squad.Soldiers).Select(s => Tuple.Create(s.Identity, s.IsDead ? 0 : s.Health))), Healths(soldiers.Select(s => Tuple.Create(s.Identity, s.Health))));
            // A health bar shows the share of the squad's max health still alive, compared to
            // three decimal places; for example 150 of 400 gives 0.375.
            Assert.Equal(Share(end.AttackerSquad), Bar("AttackerHealthBar"), 3);
            Assert.Equal(Share(end.DefenderSquad), Bar("DefenderHealthBar"), 3);
            PlayerReward reward = battle.BattleData.Reward;
            Assert.Equal(end.AttackerSquad.BattleResult.ToString(), Text("Result"));
            // A reward without money counts as zero cash.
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
            // Turned on before Boot, so the new player starts in the story battle.
            DebugConfiguration.Instance.IsTutorialEnabled = true;
            try
            {
                session.Boot();
                var player = new HostPlayer("Story Army");
                Wait(session, () => { player.Step(); return CurrentScreen is SetupBattleMenuScreen; }, "the story battle's preparation");
                Battle battle = ((BattleLocation)session.Game.CurrentLocation).Battle;
                var waveEnds = new List<string>();
                // Each time the visualizer finishes a wave, the health of both squads is recorded.
                BattleVisualizer.Instance.BattleFinished += () => waveEnds.Add(Healths(battle.PlayerSquad.Soldiers.Concat(battle.OpponentSquad.Soldiers).Select(s => Tuple.Create(s.Identity, s.Health))));

                Tap("FightButton");
                // The first wave's end followed by the preparation screen again marks the start of
                // the second wave.
                Wait(session, () => waveEnds.Count == 1 && CurrentScreen is SetupBattleMenuScreen, "the second wave's preparation");
                Tap("FightButton");
                Wait(session, () => CurrentScreen is EndBattleMenuScreen, "the end of the story battle");

                // Each wave's played end must match the health in that wave's shipped log.
                Assert.Equal(new[] { EndState("TutorWave1"), EndState("TutorWave2") }, waveEnds);
                // The story battle runs before registration, so the server holds no player yet.
                Assert.Empty(session.Server.Players);
                // Two skips and Home lead from the end screen to the registration scene.
                Tap("SkipButton");
                Tap("SkipButton");
                Tap("HomeButton");
                session.RunUntil(() => SceneLoadingController.Instance.LoadedScene == Scene.Registration, "the registration");
                // Step itself is the condition here, so the wait ends when it returns true.
                session.RunUntil(player.Step, "the military base after the registration");
                Assert.Equal("Story Army", session.Server.Players.Single().Name);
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
                // The session restarts so that the already registered player boots into the base
                // with the tutorial on.
                session.Restart();
                session.RunUntil(new HostPlayer("unused").Step, "the military base");
                // This is the server's stored collection, so its Count grows as the client reports
                // parts.
                var progress = session.Server.Players.Single().TutorialProgress;
                session.RunUntil(() => progress.Count == 1, "the first part's progress");
                // Thirty more frames check that no further part is reported before its condition
                // is met.
                EngineLoop.RunFrames(30);
                Assert.Equal(new[] { "MilitaryBase" }, progress);

                AttackFirstRaidOpponent(session);
                session.RunUntil(() => progress.Count == 2, "the preparation part's progress");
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

    [Fact]
    public void ABattleLeftAtItsPreparationEndsAsLeftAndHomeLeadsToTheMilitaryBase()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            AttackFirstRaidOpponent(session);

            // Back during preparation asks for confirmation, and Yes leaves the battle.
            Tap("BackButton");
            Tap("YesButton");
            // The wait also requires the server to have cleared the player's preparing state.
            session.RunUntil(() => CurrentScreen is EndBattleMenuScreen && session.Server.Players.Single().BattlePreparingState == null, "the end of the left battle");
            Assert.Equal(BattleResult.LeftBattle.ToString(), Text("Result"));
            // A battle that was left offers no replay.
            Assert.False(Find<UIEventButton>("ReplayButton").gameObject.activeInHierarchy);

            Tap("HomeButton");
            session.RunUntil(() => SceneLoadingController.Instance.LoadedScene == Scene.MilitaryBase, "the military base");
            Assert.IsType<MilitaryBaseLocation>(session.Game.CurrentLocation);
        }
    }

    /// <summary>
    /// The player comes back to a campaign battle that the server holds with one soldier dead and
    /// another hurt, as a fought wave leaves them, and enemies that fall at the first blow. A tap on
    /// a mode and then on a soldier heals the one, resurrects the other and sets and takes back an
    /// air strike; the used-up resurrection then offers its refill. The wave is fought from that
    /// state, and the next wave's enemies are those the server sent.
    /// </summary>
    [Fact]
    public void BetweenWavesATapOnAModeAndThenOnASoldierHealsResurrectsAndAimsTheAirStrike()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            var made = session.Server.Players.Single();
            // One level of the resurrection improvement is set on the stored player before the
            // battle starts.
            made.Improvements[RoomImprovementName.BattleResurrection] = 1;
            session.Game.Player.Campaign.InitiateBattle();
            session.RunUntil(() => CurrentScreen is SetupBattleMenuScreen, "the campaign's preparation");
            // These are the server's stored objects, so the changes below reach the client only
            // through the restart.
            var squad = made.BattlePreparingState.BattleInfo.AttackerSquad;
            var fallen = squad.Soldiers.First();
            var hurt = squad.Soldiers.Last();
            var target = made.BattlePreparingState.BattleInfo.DefenderSquad.Soldiers.First().Identity;
            // The first soldier is dead, the last has 1 health, and every enemy has 1 health so it
            // falls at the first blow.
            fallen.IsDead = true;
            hurt.Health = 1;
            made.BattlePreparingState.BattleInfo.DefenderSquad.Soldiers.ToList().ForEach(enemy => enemy.Health = 1);
            // The money before the refill, used to check that exactly the refill price is taken.
            var start = made.Money;
            session.Restart();
            var player = new HostPlayer("unused");
            // Also waits for the hurt soldier to stand on the grid, because TapSoldier taps grid
            // objects.
            session.RunUntil(() => { player.Step(); return CurrentScreen is SetupBattleMenuScreen && Grid.Instance.GetAliveSoldier(hurt.Identity) != null; }, "the preparation again");
            Battle battle = ((BattleLocation)session.Game.CurrentLocation).Battle;

            // Healing mode, then a tap on the hurt soldier.
            Tap("HealingButton");
            TapSoldier(hurt.Identity);
            // Resurrection mode, then Reanimate for the fallen soldier.
            Tap("ResurrectionButton");
            Tap("ReanimateButton");
            Tap("AirStrikeButton");
            // Aims the air strike at the first enemy; tapping the same target again takes the
            // strike back.
            TapSoldier(target);
            session.RunUntil(() => battle.PlayerSquad.AirStrikeTarget != null && squad.ResurrectionAction.CurrentCount == 0, "the air strike and the resurrection");
            TapSoldier(target);
            session.RunUntil(() => battle.PlayerSquad.AirStrikeTarget == null, "the air strike taken back");
            // With the resurrections used up, the mode button offers a refill, which Yes buys.
            Tap("ResurrectionButton");
            Tap("YesButton");
            session.RunUntil(() => battle.PlayerSquad.ResurrectionConsumableAction.Count == 1, "the refilled resurrections");

            // Server state after the actions: full health, the fallen soldier alive, no air
            // strike, no healing left, one resurrection from the refill, the air strike charge
            // back, and money lower by exactly the refill price.
            Assert.Equal(new object[] { hurt.MaxHealth, false, null, 0, 1, 1, start - session.Server.Config.BasicPricesConfig.BattleResurrectionRefillPrice },
                new object[] { hurt.Health, fallen.IsDead, squad.AirStrike, squad.HealingAction.CurrentCount, squad.ResurrectionAction.CurrentCount, squad.AirStrikeAction.CurrentCount, made.Money });
            Assert.Equal(Healths(squad.Soldiers.Select(s => Tuple.Create(s.Identity, s.Health))), Healths(battle.PlayerSquad.Soldiers.Select(s => Tuple.Create(s.Identity, s.Health))));
            // The client's consumable counts mirror the server's action counts.
            Assert.Equal(new[] { 0, 1, 1 }, new[] { battle.PlayerSquad.HealingConsumableAction.Count, battle.PlayerSquad.ResurrectionConsumableAction.Count, battle.PlayerSquad.AirStrikeConsumableAction.Count });

            string waveEnd = null;
            // Only the first finish is kept, which is the end of the wave just fought.
            BattleVisualizer.Instance.BattleFinished += () => waveEnd = waveEnd ?? Healths(battle.PlayerSquad.Soldiers.Concat(battle.OpponentSquad.Soldiers).Select(s => Tuple.Create(s.Identity, s.Health)));
            Tap("FightButton");
            session.RunUntil(() => waveEnd != null && CurrentScreen is SetupBattleMenuScreen, "the second wave's preparation", 20000);

            var end = battle.CurrentSimulationInfo.BattleInfo.Squads.SelectMany(s => s.Soldiers);
            // The played wave ends as the simulation did, with dead soldiers at 0.
            Assert.Equal(Healths(end.Select(s => Tuple.Create(s.Identity, s.IsDead ? 0 : s.Health))), waveEnd);
            var enemies = made.BattlePreparingState.BattleInfo.DefenderSquad.Soldiers;
            // The client's next-wave opponents are those in the server's preparing state, compared
            // by class and health.
            Assert.Equal(enemies.Select(s => s.Class + " " + s.Health + "/" + s.MaxHealth), battle.OpponentSquad.Soldiers.Select(s => s.Class + " " + s.Health + "/" + s.MaxHealth));
        }
    }

    /// <summary>
    /// In an army rated high enough to lose skills, soldiers that fall at the first blow: the skill
    /// one of them lost is kept broken on the server, offered for repair on the end screen and
    /// repaired by the master.
    /// </summary>
    [Fact]
    public void ASkillLostByASoldierWhoDiedIsOfferedForRepairOnTheEndScreenAndRepaired()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            var made = session.Server.Players.Single();
            made.GameRating = 250;
            AttackFirstRaidOpponent(session);
            // Every stored attacker is set to 1 health after the preparation exists and before the
            // fight.
            made.BattlePreparingState.BattleInfo.AttackerSquad.Soldiers.ToList().ForEach(soldier => soldier.Health = 1);

            Tap("FightButton");
            session.RunUntil(() => CurrentScreen is EndBattleMenuScreen, "the end of the battle");
            Tap("SkipButton");
            Tap("SkipButton");
            var soldiers = ((BattleLocation)session.Game.CurrentLocation).Battle.Result.PlayerSoldiersStateAfterBattle;
            // Index of the first soldier with a broken skill; the end screen's soldier buttons are
            // named by this index, such as Soldier0 or Soldier1.
            int fallen = soldiers.FindIndex(soldier => soldier.BrokenSkills.Length > 0);
            Tap("Soldier" + fallen);
            Tap("RepairSkillButton");

            // The server keeps the broken skill as a pair of the soldier's id and 0.
            Assert.Contains((soldiers[fallen].Id, 0), made.BrokenSkills);
            Assert.Equal(Loc.GetTranslation("PopupRepairSkill", "MasterRepair"), Text("yesButtonLabel"));
            // Skill points for the repair are given before Yes is tapped.
            made.SkillPoints = 1000;
            Tap("YesButton");
            session.RunUntil(() => !made.BrokenSkills.Contains((soldiers[fallen].Id, 0)), "the master repair");
        }
    }

    /// <summary>
    /// A battle played back from its data starts where it started, though the data holds its end:
    /// its heals (one soldier's and a group's) and health bonuses bring it to that end again, also
    /// when it is replayed from the end screen.
    /// </summary>
    [Fact]
    public void AReplayedBattleWithHealsAndHealthBonusesEndsAsTheSimulationEnded()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            SimulationInfo simulation = SimulateHealingSquad();
            // The simulation must contain a heal, a mass heal and a parameter bonus, or the replay
            // would not cover them.
            Assert.True(new[] { ActionName.Heal, ActionName.MassHeal, ActionName.ParameterBonus }.All(name => simulation.ActionLogs.Any(log => log.ActionName == name)));
            string end = Healths(simulation.BattleInfo.Squads.SelectMany(squad => squad.Soldiers).Select(s => Tuple.Create(s.Identity, s.IsDead ? 0 : s.Health)));
            // Stored on the server under the id "healing" so that the battle history can replay
            // it.
            session.Server.Players.Single().Battles["healing"] = new PlayerBattleDTO { Id = "healing", SimulationInfo = simulation, Camp = Camp.Attacker, Reward = new PlayerReward() };

            var playedTo = new List<string>();
            session.Game.BattleHistory.ReplayBattle("healing");
            // Two playbacks: the first from the history, the second from the end screen's
            // ReplayButton.
            for (int playback = 1; playback <= 2; playback++)
            {
                session.RunUntil(() => CurrentScreen is MainBattleMenuScreen, "the replay");
                Battle battle = ((BattleLocation)session.Game.CurrentLocation).Battle;
                // Records both squads' health when this playback's visualization finishes.
                BattleVisualizer.Instance.BattleFinished += () => playedTo.Add(Healths(battle.PlayerSquad.Soldiers.Concat(battle.OpponentSquad.Soldiers).Select(s => Tuple.Create(s.Identity, s.Health))));
                session.RunUntil(() => CurrentScreen is EndBattleMenuScreen, "the end of the replay", 20000);
                Tap("SkipButton");
                Tap("SkipButton");
                Tap("ReplayButton");
            }

            Assert.Equal(new[] { end, end }, playedTo);
        }
    }

    /// <summary>
    /// A doctor who heals one soldier and the group, all attackers with a health bonus.
    /// </summary>
    private static SimulationInfo SimulateHealingSquad()
    {
        var battle = new BattleInfo();
        var doctor = new SkillInfo[] { new SkillInfo { Name = SkillName.Heal, Level = 3 }, new SkillInfo { Name = SkillName.MassHeal, Level = 3 } };
        // Three attackers, with soldier 0 as the doctor, against three defenders with no skills.
        battle.PlaceSquad(new SquadInfo("Medics", Camp.Attacker, 0, 1), Enumerable.Range(0, 3).Select(i => Soldier(new SoldierIdentity(i, Camp.Attacker), i == 0 ? doctor : new SkillInfo[0])).ToList());
        battle.PlaceSquad(new SquadInfo("Raiders", Camp.Defender, 0, 1), Enumerable.Range(0, 3).Select(i => Soldier(new SoldierIdentity(i, Camp.Defender), new SkillInfo[0])).ToList());
        foreach (var soldier in battle.AttackerSquad.Soldiers)
        {
            // Every attacker gets the health upgrade skill at level 3.
            soldier.AddSkill(new SkillInfo { Name = SkillName.UpgradeHealth, Level = 3 });
        }

        // The random service is seeded with 1, so the simulation comes out the same on every run.
        return new Simulation(battle, new SimulationConfigProvider(SampleSimulationConfig.Config)).Simulate(new DefaultRandomService(1));
    }

    private static SoldierInfo Soldier(SoldierIdentity identity, IEnumerable<SkillInfo> skills)
    {
        // Every soldier has the same stats, 200 of 200 health and the Doctor class; the name is
        // the identity's text.
        var soldier = new SoldierInfo(identity) { Accuracy = 10, Attack = 10, Defense = 10, Health = 200, MaxHealth = 200, StartLevel = 1, Speed = 10, Class = SoldierClass.Doctor, FullName = new FullName(identity.ToString()), Genome = new Genome() };
        soldier.AddSkills(skills);
        return soldier;
    }

    /// <summary>
    /// Lists the raid opponents and attacks the first, up to the battle's preparation.
    /// </summary>
    private static void AttackFirstRaidOpponent(GameSession session)
    {
        Arena arena = session.Game.Arena;
        bool listed = false;
        // The handler is attached before the request, so an answer that comes quickly is not
        // missed.
        arena.OpponentsReceivedSuccessfully += () => listed = true;
        arena.GetBattleOpponents();
        session.RunUntil(() => listed, "the raid opponents");
        // The first listed opponent is chosen by its raid id.
        arena.SelectOpponent(arena.ActiveOpponents[0].RaidOpponentData.Id);
        arena.InitiateBattle();
        session.RunUntil(() => CurrentScreen is SetupBattleMenuScreen, "the battle's preparation");
    }

    /// <summary>
    /// A tap on a soldier standing on the battle grid.
    /// </summary>
    private static void TapSoldier(SoldierIdentity soldier)
    {
        // One frame first, as Tap does, so the grid's scripts are running.
        EngineLoop.Frame();
        UICamera.Notify(Grid.Instance.GetAliveSoldier(soldier).gameObject, "OnClick", null);
    }

    private static MenuScreen CurrentScreen
    {
        // Null when no menu controller exists, so wait conditions can call it at any time.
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

    /// <summary>
    /// A player taps a frame after the button appeared, when the scripts behind it have started.
    /// </summary>
    private static void Tap(string buttonName)
    {
        EngineLoop.Frame();
        // Only active buttons are searched, and exactly one of them may have this name.
        var button = UnityEngine.Object.FindObjectsOfType(typeof(UIEventButton), false).Cast<UIEventButton>().Single(b => b.name == buttonName);
        UICamera.Notify(button.gameObject, "OnClick", null);
    }

    private static float Share(SquadInfo squad)
    {
        // Alive health over the squad's total max health, dead counting 0; for example one soldier
        // at 100 and one dead, both with max 200, gives 100/400 = 0.25. The cast to float prevents
        // integer division.
        return (float)squad.Soldiers.Sum(s => s.IsDead ? 0 : s.Health) / squad.Soldiers.Sum(s => s.MaxHealth);
    }

    private static float Bar(string name)
    {
        // The value of the bar's only UISlider, inactive ones included.
        return Find<BattleHealthBarView>(name).GetComponentsInChildren<UISlider>(true).Single().value;
    }

    private static string Text(string labelName)
    {
        return Find<UILabel>(labelName).text;
    }

    private static T Find<T>(string name) where T : Component
    {
        // Inactive objects are searched as well, and exactly one may match.
        return UnityEngine.Object.FindObjectsOfType(typeof(T), true).Cast<T>().Single(item => item.name == name);
    }

    private static string Healths(IEnumerable<Tuple<SoldierIdentity, int>> soldiers)
    {
        // Each entry is the identity's text, "=" and the health, joined by spaces after sorting by
        // camp and then id.
        return string.Join(" ", soldiers.OrderBy(s => s.Item1.Camp).ThenBy(s => s.Item1.Id).Select(s => s.Item1 + "=" + s.Item2));
    }

    /// <summary>
    /// The soldiers' health at the end of a shipped wave, as its battle log says.
    /// </summary>
    private static string EndState(string wave)
    {
        // Reads the shipped wave JSON from StoryBattleWaves under the resources path.
        var log = JObject.Parse(File.ReadAllText(Path.Combine(EngineLoop.ResourcesPath, "StoryBattleWaves", wave + ".json")));
        // Takes every squad's AllSoldiers entries.
        var soldiers = log["BattleInfo"]["Squads"].SelectMany(squad => squad["AllSoldiers"]);
        // Identity id and camp are read as numbers; a soldier marked dead counts 0, as on the
        // simulation side.
        return Healths(soldiers.Select(s => Tuple.Create(new SoldierIdentity((int)s["Identity"]["Id"], (Camp)(int)s["Identity"]["Camp"]), (bool)s["IsDead"] ? 0 : (int)s["Health"])));
    }
}
