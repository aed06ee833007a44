using System;
using System.Linq;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;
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
