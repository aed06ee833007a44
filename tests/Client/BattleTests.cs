using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using Dranera.PocketTroopers;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Core;
using Server;
using Xunit;

public class BattleTests
{
    [Fact]
    public void ARerolledRaidOpponentIsAttackedAndTheSimulatedBattleArrives()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            var game = session.Game;
            var arena = game.Arena;
            bool listed = false;
            arena.OpponentsReceivedSuccessfully += () => listed = true;
            arena.GetBattleOpponents();
            session.RunUntil(() => listed, "the raid opponents");
            Assert.Equal(3, arena.ActiveOpponents.Count);

            string rerolled = arena.ActiveOpponents[1].RaidOpponentData.Id;
            OpponentData newcomer = null;
            arena.RaidOpponentRerolled += opponent => newcomer = opponent;
            arena.RerollRaidOpponent(rerolled);
            session.RunUntil(() => newcomer != null, "the rerolled opponent");
            Assert.Same(newcomer, arena.ActiveOpponents[1]);
            Assert.DoesNotContain(rerolled, arena.ActiveOpponents.Select(opponent => opponent.RaidOpponentData.Id));

            arena.InitiateBattle();
            var battle = AwaitBattle(session);
            Assert.Equal(newcomer.RaidOpponentData.Name, battle.OpponentSquad.Name);
            var soldier = game.Player.CurrentMissionData.BattleInfo.AttackerSquad.Soldiers.First();
            var target = battle.OpponentSquad.Soldiers.Last().Identity;
            soldier.DefaultTarget = target;
            Fight(session, battle);

            var made = session.Server.Players.Single();
            bool isWon = battle.BattleData.BattleResult == BattleResult.Win;
            Assert.NotEmpty(battle.CurrentSimulationInfo.ActionLogs);
            Assert.Equal(target, battle.CurrentSimulationInfo.BattleInfo.GetSoldier(soldier.Identity).DefaultTarget);
            Assert.Equal(battle.BattleData.Id, made.BattleReports.Single().BattleId);
            Assert.Null(made.BattlePreparingState);
            Assert.Null(game.Player.CurrentMissionData);
            Assert.Equal(isWon ? 20 : 0, made.GameRating);
            Assert.Equal(made.GameRating, game.Player.GameRating);

            ((BattleLocation)game.CurrentLocation).EnterMilitaryBase();
            Assert.IsType<MilitaryBaseLocation>(game.CurrentLocation);
        }
    }

    [Fact]
    public void EveryKindOfMissionIsFoughtThroughItsOwnComponent()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            var game = session.Game;
            var player = game.Player;
            var made = session.Server.Players.Single();
            var start = made.Money;
            var battles = new List<BattleData>();

            battles.AddRange(FightAll(session, player.Campaign.InitiateBattle));
            player.Farm.SelectedMissionId = player.Farm.GetMissions().Single().Id;
            battles.AddRange(FightAll(session, player.Farm.InitiateBattle));
            player.Bosses.SelectedMissionId = player.Bosses.GetBosses().Single().Mission.Id;
            battles.AddRange(FightAll(session, player.Bosses.InitiateBattle));
            player.VipMissions.SelectedMissionId = player.VipMissions.GetMissions().First().Id;
            battles.AddRange(FightAll(session, player.VipMissions.InitiateBattle));
            player.Ladders.SelectedLadderId = player.Ladders.GetLadders().Single().Id;
            battles.AddRange(FightAll(session, player.Ladders.InitiateBattle));
            var dailyBoss = game.ComponentContainer.GetComponent<IDailyBossComponent>();
            battles.Add(FightOneWave(session, dailyBoss, dailyBoss.InitiateMission(game.GameConfigurationStorage.Entity.DailyBossMissionsConfig.OpponentsConfig.Single().BossId, 1)));
            var vipCampaign = game.ComponentContainer.GetComponent<IVipCampaignComponent>();
            battles.Add(FightOneWave(session, vipCampaign, vipCampaign.InitiateMission("vipcampaign-2")));

            Assert.Equal(new[] { "campaign-1", "farm-1", "boss-1", "vipcampaign-1", "ladder-1", "dailyboss-1", "vipcampaign-2" }, battles.Select(battle => battle.OpponentArmyName).Distinct());
            Assert.All(battles, battle => Assert.NotEmpty(battle.SimulationInfo.ActionLogs));
            Assert.Null(made.BattlePreparingState);
            Assert.Equal(start + battles.Select(battle => battle.Reward.Money).Aggregate(Money.Zero, (sum, money) => sum + money), made.Money);
            Assert.Equal(made.Money, player.Money);
            bool isCampaignWon = battles.Count(battle => battle.OpponentArmyName == "campaign-1" && battle.BattleResult == BattleResult.Win) == 2;
            Assert.Equal(isCampaignWon ? "campaign-2" : "campaign-1", player.Campaign.CurrentMissionId);
        }
    }

    /// <summary>
    /// Initiates through a model and fights the battle's waves until it ends.
    /// </summary>
    private static IEnumerable<BattleData> FightAll(GameSession session, Action initiate)
    {
        var before = session.Game.CurrentLocation;
        initiate();
        session.RunUntil(() => session.Game.CurrentLocation != before && session.Game.CurrentLocation is BattleLocation, "the battle's preparation");
        var battle = ((BattleLocation)session.Game.CurrentLocation).Battle;
        var waves = new List<BattleData>();
        do
        {
            Fight(session, battle);
            waves.Add(battle.BattleData);
        }
        while (!battle.IsLastOrSingleBattle);
        return waves;
    }

    /// <summary>
    /// Initiates and fights a one-wave mission through the component alone, as the kinds without a model are.
    /// </summary>
    private static BattleData FightOneWave(GameSession session, IMissionComponent component, IAsyncOperation<BattlePreparingStateEventArgs> initiate)
    {
        BattlePreparingStateData state = null;
        initiate.Succeeded += e => state = e.BattlePreparingStateData;
        initiate.Send();
        session.RunUntil(() => state != null, "the mission's preparation");
        BattleLogReceivedEventArgs log = null;
        var operation = component.ContinueMission(new KeyValuePair<SoldierIdentity, SoldierIdentity>[0]);
        operation.Succeeded += e => log = e;
        operation.Send();
        session.RunUntil(() => log != null, "the simulated mission");
        session.Game.Player.Update(log.ProfileData);
        return log.BattleData;
    }

    private static Battle AwaitBattle(GameSession session)
    {
        session.RunUntil(() => session.Game.CurrentLocation is BattleLocation, "the battle's preparation");
        return ((BattleLocation)session.Game.CurrentLocation).Battle;
    }

    private static void Fight(GameSession session, Battle battle)
    {
        bool fought = false;
        Action received = () => fought = true;
        battle.SimulationInfoReceived += received;
        battle.ContinueBattle();
        session.RunUntil(() => fought, "the simulated wave");
        battle.SimulationInfoReceived -= received;
    }
}
