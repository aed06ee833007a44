/*
 * Runs one battle simulation outside normal play, either from a ready BattleInfo or from two
 * uniform squads built by repeating one template soldier per side. The squad-building overload
 * creates attacker and defender squads and fills each with copies of its template. It places both
 * squads on a fresh BattleInfo and then hands off to the BattleInfo overload. That overload builds
 * a Simulation and runs it with a random service seeded from the caller's seed.
 */
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.GameMechanics.Debugging
{
	public static class DebugSimulator
	{
		public static SimulationInfo Simulate(int seed, BattleInfo battleInfo, ISimulationConfigProvider simulationConfigProvider)
		{
			AssertUtils.NotNull(battleInfo, "attackerSquad");
			AssertUtils.NotNull(simulationConfigProvider, "simulationConfigProvider");

			var simulation = new Simulation(battleInfo, simulationConfigProvider);
			// A new DefaultRandomService is created from the given seed on every call, so no
			// random state carries over from an earlier run.
			var simulationInfo = simulation.Simulate(new DefaultRandomService(seed));

			return simulationInfo;
		}

		public static SimulationInfo Simulate(
			int seed,
			int attackerSoldiersCount,
			int defenderSoldiersCount,
			ISimulationConfigProvider simulationConfigProvider,
			SoldierInfo attackerSoldier,
			SoldierInfo defenderSoldier)
		{
			AssertUtils.NotNull(simulationConfigProvider, "simulationConfigProvider");
			AssertUtils.NotNull(attackerSoldier, "attacker");
			AssertUtils.NotNull(defenderSoldier, "defender");

			var attackerSquadInfo = new SquadInfo("Attacker", Camp.Attacker, 0, 0);
			var attackerSoldiers = GetSquadSoldiers(attackerSquadInfo.Camp, attackerSoldiersCount, attackerSoldier);
			var defenderSquadInfo = new SquadInfo("Defender", Camp.Defender, 0, 0);
			var defenderSoldiers = GetSquadSoldiers(defenderSquadInfo.Camp, defenderSoldiersCount, defenderSoldier);
			var battleInfo = new BattleInfo();
			// The attacker squad is placed before the defender squad, and each side's soldiers
			// carry that squad's Camp in their identity.
			battleInfo.PlaceSquad(attackerSquadInfo, attackerSoldiers);
			battleInfo.PlaceSquad(defenderSquadInfo, defenderSoldiers);

			return Simulate(seed, battleInfo, simulationConfigProvider);
		}

		private static IEnumerable<SoldierInfo> GetSquadSoldiers(Camp camp, int numberOfSlodiers, SoldierInfo defaultSoldeirInfo)
		{
			IList<SoldierInfo> attackerSoldiers = new List<SoldierInfo>();
			// A count of zero or less skips the loop and yields an empty squad. Each copy gets its
			// own identity from Identity.NextId() but takes the template's stats and skills.
			for (int i = 0; i < numberOfSlodiers; i++)
			{
				var soldierIdentity = new SoldierIdentity(Identity.NextId(), camp);
				var info = new SoldierInfo(soldierIdentity)
				           	{
				           		Health = defaultSoldeirInfo.Health,
				           		MaxHealth = defaultSoldeirInfo.MaxHealth,
				           		Accuracy = defaultSoldeirInfo.Accuracy,
				           		Attack = defaultSoldeirInfo.Attack,
				           		Class = defaultSoldeirInfo.Class,
				           		Genome = defaultSoldeirInfo.Genome,
				           		Defense = defaultSoldeirInfo.Defense,
								Speed = defaultSoldeirInfo.Speed,
								StartLevel = defaultSoldeirInfo.StartLevel
				           	};
				info.AddSkills(defaultSoldeirInfo.Skills);

				attackerSoldiers.Add(info);
			}
			return attackerSoldiers;
		}
	}
}
