/*
 * Tests that fight battles of every mission kind through the client against an in-process server
 * held by a GameSession. Initiate runs a model's initiate action and waits for a new
 * BattleLocation. Fight calls ContinueBattle and waits for SimulationInfoReceived, and FightAll
 * repeats Fight until the last wave. FightOneWave drives the mission kinds that are reached only
 * through their components, sending their operations directly. Raid creates a second army on the
 * server and raids the player over HTTP, without the client. Send waits for any operation's
 * Succeeded event. The assertions compare the client's state with the stored server player.
 */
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
using Dranera.Unity.Common.Networking;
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
            // The server is expected to offer exactly three raid opponents.
            Assert.Equal(3, arena.ActiveOpponents.Count);

            string rerolled = arena.ActiveOpponents[1].RaidOpponentData.Id;
            OpponentData newcomer = null;
            arena.RaidOpponentRerolled += opponent => newcomer = opponent;
            // Rerolls the middle opponent, so the check below shows that the newcomer takes its
            // place at the same index.
            arena.RerollRaidOpponent(rerolled);
            session.RunUntil(() => newcomer != null, "the rerolled opponent");
            Assert.Same(newcomer, arena.ActiveOpponents[1]);
            Assert.DoesNotContain(rerolled, arena.ActiveOpponents.Select(opponent => opponent.RaidOpponentData.Id));

            // The raid starts against the opponent list as it stands after the reroll, and the
            // squad name below matches the newcomer's name.
            var battle = Initiate(session, arena.InitiateBattle);
            Assert.Equal(newcomer.RaidOpponentData.Name, battle.OpponentSquad.Name);
            var soldier = game.Player.CurrentMissionData.BattleInfo.AttackerSquad.Soldiers.First();
            var target = battle.OpponentSquad.Soldiers.Last().Identity;
            // The default target is set before the wave is fought, so the simulation's copy must
            // carry it.
            soldier.DefaultTarget = target;
            Fight(session, battle);

            var made = session.Server.Players.Single();
            // Either outcome is accepted; the rating expected is 20 after a win and 0 after a
            // loss.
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

            // Each kind of mission selects its mission on its model first, then fights every wave.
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
            // Uses the single configured daily boss with 1 as the second argument.
            battles.Add(FightOneWave(session, dailyBoss, dailyBoss.InitiateMission(game.GameConfigurationStorage.Entity.DailyBossMissionsConfig.OpponentsConfig.Single().BossId, 1)));
            var vipCampaign = game.ComponentContainer.GetComponent<IVipCampaignComponent>();
            battles.Add(FightOneWave(session, vipCampaign, vipCampaign.InitiateMission("vipcampaign-2")));

            // Distinct keeps the first occurrence of each name in fighting order, so multi-wave
            // missions appear once.
            Assert.Equal(new[] { "campaign-1", "farm-1", "boss-1", "vipcampaign-1", "ladder-1", "dailyboss-1", "vipcampaign-2" }, battles.Select(battle => battle.OpponentArmyName).Distinct());
            Assert.All(battles, battle => Assert.NotEmpty(battle.SimulationInfo.ActionLogs));
            Assert.Null(made.BattlePreparingState);
            // The server's money must equal the start plus every wave's money reward, summed from
            // Money.Zero.
            Assert.Equal(start + battles.Select(battle => battle.Reward.Money).Aggregate(Money.Zero, (sum, money) => sum + money), made.Money);
            Assert.Equal(made.Money, player.Money);
            // The campaign counts as won only when both waves of campaign-1 are won, which should
            // move its current mission to campaign-2.
            bool isCampaignWon = battles.Count(battle => battle.OpponentArmyName == "campaign-1" && battle.BattleResult == BattleResult.Win) == 2;
            Assert.Equal(isCampaignWon ? "campaign-2" : "campaign-1", player.Campaign.CurrentMissionId);
        }
    }

    [Fact]
    public void TheSquadIsHealedResurrectedAndRefilledBeforeAWaveAndTheRefillIsPaid()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            var game = session.Game;
            var made = session.Server.Players.Single();
            // The improvement is set on the server before the battle is initiated.
            made.Improvements[RoomImprovementName.BattleResurrection] = 1;
            var start = made.Money;
            var battle = Initiate(session, game.Player.Campaign.InitiateBattle);

            // The state a fought wave leaves: one soldier dead, another hurt.
            var squad = made.BattlePreparingState.BattleInfo.AttackerSquad;
            var fallen = squad.Soldiers.First();
            var hurt = squad.Soldiers.Last();
            fallen.IsDead = true;
            hurt.Health = 1;
            var preparation = game.ComponentContainer.GetComponent<IBattlePreparationComponent>();
            // Heal, reanimate and the air strike are each awaited in turn through Send, so they
            // reach the server in this order.
            Send(session, preparation.HealSoldier(hurt.Identity.Id));
            Send(session, preparation.ReanimateSoldier(fallen.Identity.Id));
            Send(session, preparation.SetAirStrike(battle.OpponentSquad.Soldiers.First().Identity.Id));
            Assert.Equal(battle.OpponentSquad.Soldiers.First().Identity, squad.AirStrike.Target);
            // An air strike that is set leaves its action count at 0.
            Assert.Equal(0, squad.AirStrikeAction.CurrentCount);
            // Resetting the strike restores its count to 1 and clears the target, as asserted
            // below.
            Send(session, preparation.ResetAirStrike());

            bool refilled = false;
            battle.BattleSquadPreparation.ConsumableRefilled += () => refilled = true;
            // The refill is the only paid step here: the money check below subtracts just the
            // configured refill price.
            battle.BattleSquadPreparation.RefillBattleHealings();
            session.RunUntil(() => refilled, "the refilled healings");

            Assert.Equal(hurt.MaxHealth, hurt.Health);
            Assert.False(fallen.IsDead);
            // The reanimation uses up the resurrection action.
            Assert.Equal(0, squad.ResurrectionAction.CurrentCount);
            Assert.Null(squad.AirStrike);
            Assert.Equal(1, squad.AirStrikeAction.CurrentCount);
            Assert.Equal(1, squad.HealingAction.CurrentCount);
            // The client's copy of the squad must show the same healing count as the server's.
            Assert.Equal(1, game.Player.CurrentMissionData.BattleInfo.AttackerSquad.HealingAction.CurrentCount);
            Assert.Equal(start - session.Server.Config.BasicPricesConfig.BattleHealingRefillPrice, made.Money);

            battle.LeaveBattle();
            // Leaving is awaited through the client's money matching the server's, after which
            // both sides must hold no battle state.
            session.RunUntil(() => game.Player.Money == made.Money, "the profile after leaving");
            Assert.Null(made.BattlePreparingState);
            Assert.Null(game.Player.CurrentMissionData);
        }
    }

    [Fact]
    public void ADefenceIsReportedReplayedRewardedAndRevenged()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            var game = session.Game;
            var history = game.BattleHistory;
            var made = session.Server.Players.Single();
            // The raider sends no fighters, so the player wins the defence.
            var raider = Raid(session.Server, made);
            bool loaded = false;
            history.BattlesHistoryLoaded += () => loaded = true;
            history.LoadHistory();
            session.RunUntil(() => loaded, "the battle reports");
            var report = history.BattleReports.Single();
            Assert.False(report.IsAttacker);
            Assert.Equal(BattleResult.Win, report.Result);
            Assert.Equal(raider.Id, report.OpponentId);

            history.ReplayBattle(report.BattleId);
            session.RunUntil(() => game.CurrentLocation is BattleLocation, "the replay");
            var replay = ((BattleLocation)game.CurrentLocation).Battle.BattleData;
            Assert.Equal(Camp.Defender, replay.PlayerCamp);
            Assert.Equal(raider.Name, replay.OpponentArmyName);
            // The replay must use the same seed as the raider's stored battle.
            Assert.Equal(raider.Battles.Single().Value.SimulationInfo.Seed, replay.SimulationInfo.Seed);

            var start = made.Money;
            history.CollectDefenseReward(report.BattleId);
            session.RunUntil(() => report.IsDefenseRewardCollected, "the defence reward");
            // The collected defence reward is added to the server's money, and the client must
            // show the same amount.
            Assert.Equal(start + report.DefenseReward, made.Money);
            Assert.Equal(made.Money, game.Player.Money);

            OpponentData opponent = null;
            // The attacker from the report is fetched first, so history.InitiateBattle can start
            // the revenge against it.
            history.OpponentReceivedSuccessfully += data => opponent = data;
            history.GetOpponent(report.OpponentId, report.BattleId);
            session.RunUntil(() => opponent != null, "the attacker");
            var revenge = Initiate(session, history.InitiateBattle);
            Fight(session, revenge);
            Assert.Equal(BattleResult.Win, revenge.BattleData.BattleResult);
            // The revenge marks the player's first report as a successful revenge and adds its
            // report to the raider.
            Assert.Equal(RevengeStatus.Success, made.BattleReports.First().RevengeStatus);
            Assert.Equal(revenge.BattleData.Id, raider.BattleReports.Last().BattleId);
            // After the revenge, the raider's shield must end after the current time.
            Assert.True(raider.ShieldEnd > DateTime.UtcNow);
        }
    }

    [Fact]
    public void AShieldedOpponentAVipMissionTheServerLacksAndARefillWithoutMoneyAreRefused()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            var game = session.Game;
            var arena = game.Arena;
            var made = session.Server.Players.Single();
            // A second army with seeded randomness, shielded for an hour.
            var shielded = session.Server.Players.Add(PlayerFactory.Create(new RegisterRequestDTO { DeviceId = "shielded", ArmyName = "Shielded" }, session.Server.Config, new DefaultRandomService(2)));
            shielded.ShieldEnd = DateTime.UtcNow.AddHours(1);
            bool listed = false;
            arena.OpponentsReceivedSuccessfully += () => listed = true;
            arena.GetBattleOpponents();
            session.RunUntil(() => listed, "the raid opponents");
            // The test expects the shielded army to be the first opponent listed, marked
            // unavailable.
            Assert.False(arena.ActiveOpponents.First().RaidOpponentData.IsAvailable);

            BattleInitiateFailedReason? reason = null;
            arena.BattleInitiateFailed += failure => reason = failure;
            // The shielded army is selected anyway, so the refusal must come from the server.
            arena.SelectOpponent(shielded.Id);
            arena.InitiateBattle();
            session.RunUntil(() => reason != null, "the refused raid");
            Assert.Equal(BattleInitiateFailedReason.OpponentHasShield, reason);
            Assert.Null(made.BattlePreparingState);
            Assert.IsType<MilitaryBaseLocation>(game.CurrentLocation);

            var vipMissions = game.Player.VipMissions;
            var missing = vipMissions.GetMissions().First().Id;
            // The mission is removed from the server's progress only, so the client still offers
            // it.
            made.VipCampaignProgress.MissionsInfo.Missions = made.VipCampaignProgress.MissionsInfo.Missions.Where(mission => mission.Id != missing).ToList();
            vipMissions.SelectedMissionId = missing;
            vipMissions.InitiateBattle();
            // The wait ends once the client no longer lists the mission; the list may contain
            // nulls.
            session.RunUntil(() => vipMissions.GetMissions().All(mission => mission == null || mission.Id != missing), "the VIP mission the server lacks dropped");
            Assert.Null(made.BattlePreparingState);

            game.Player.Farm.SelectedMissionId = game.Player.Farm.GetMissions().Single().Id;
            Initiate(session, game.Player.Farm.InitiateBattle);
            // The money is cut only after the farm battle starts, so the refill cannot be paid.
            made.Money = new Money(2, 0);
            var refill = game.ComponentContainer.GetComponent<IBattlePreparationComponent>().RefillHealings();
            ResponseErrorEventArgs error = null;
            refill.Failed += e => error = e;
            refill.Send();
            session.RunUntil(() => error != null, "the refused refill");
            // The refusal must arrive as an API error and leave the money and the refill count
            // unchanged.
            Assert.Equal(ResponseErrorType.ApiError, error.ErrorType);
            Assert.Equal(new Money(2, 0), made.Money);
            Assert.Equal(0, made.BattlePreparingState.BattleInfo.AttackerSquad.HealingAction.CurrentRefillsCount);
        }
    }

    /// <summary>
    /// Another army raids the defender through the server's URLs and loses: it sends no fighters.
    /// </summary>
    private static Server.Player Raid(GameServer server, Server.Player defender)
    {
        // Seeded randomness gives the raider a repeatable army.
        var raider = server.Players.Add(PlayerFactory.Create(new RegisterRequestDTO { DeviceId = "raider", ArmyName = "Raiders" }, server.Config, new DefaultRandomService(1)));
        raider.AuthToken = "raider";
        // With no fighters, the raider loses the raid.
        raider.Soldiers.ForEach(soldier => soldier.IsFighter = false);
        using (var client = new HttpClient())
        {
            // The server reads the player's token from the Authentication header.
            client.DefaultRequestHeaders.Add("Authentication", raider.AuthToken);
            // .Result blocks until the answer arrives, and EnsureSuccessStatusCode throws unless
            // its status is a success.
            client.PostAsync(server.Url + "/api/battles/raid/initiate/" + defender.Id + "/Paris", new StringContent(string.Empty)).Result.EnsureSuccessStatusCode();
            // Continues the raid with an empty DefaultTargets list.
            client.PutAsync(server.Url + "/api/battles/raid/continue", new StringContent("{\"DefaultTargets\":[]}", Encoding.UTF8, "application/json")).Result.EnsureSuccessStatusCode();
        }

        return raider;
    }

    private static void Send(GameSession session, IAsyncOperation<EventArgs> operation)
    {
        bool isDone = false;
        // Only Succeeded is handled, so a failed operation leaves the wait to end without success.
        operation.Succeeded += e => isDone = true;
        operation.Send();
        session.RunUntil(() => isDone, "the server's answer");
    }

    /// <summary>
    /// Initiates through a model and fights the battle's waves until it ends.
    /// </summary>
    private static IEnumerable<BattleData> FightAll(GameSession session, Action initiate)
    {
        var battle = Initiate(session, initiate);
        var waves = new List<BattleData>();
        // The do-while fights at least one wave, even for single-wave missions.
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
        // An empty array sets no default targets.
        var operation = component.ContinueMission(new KeyValuePair<SoldierIdentity, SoldierIdentity>[0]);
        operation.Succeeded += e => log = e;
        operation.Send();
        session.RunUntil(() => log != null, "the simulated mission");
        // The profile from the log is applied here, since this path passes through no model; the
        // calling test compares the client's money with the server's.
        session.Game.Player.Update(log.ProfileData);
        return log.BattleData;
    }

    private static Battle Initiate(GameSession session, Action initiate)
    {
        // The earlier location is kept so a BattleLocation that was already current does not end
        // the wait; a new one is required.
        var before = session.Game.CurrentLocation;
        initiate();
        session.RunUntil(() => session.Game.CurrentLocation != before && session.Game.CurrentLocation is BattleLocation, "the battle's preparation");
        return ((BattleLocation)session.Game.CurrentLocation).Battle;
    }

    private static void Fight(GameSession session, Battle battle)
    {
        bool fought = false;
        Action received = () => fought = true;
        battle.SimulationInfoReceived += received;
        battle.ContinueBattle();
        session.RunUntil(() => fought, "the simulated wave");
        // The handler is removed so the next call's subscription does not stack on this one.
        battle.SimulationInfoReceived -= received;
    }
}
