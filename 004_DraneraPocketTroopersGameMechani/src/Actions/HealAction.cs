/*
 * Heals one wounded, living ally standing next to the acting soldier, and counts each use on this
 * action instance against the configured limit.
 */
using System.Linq;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;


namespace Dranera.PocketTroopers.GameMechanics.Actions
{
	public class HealAction : SoldierAction
	{
		readonly int maxUsages;
		readonly int healAmount;
		int currentUsages;

		public HealAction(Soldier soldier, HealActionConfig config)
			: base(soldier, config)
		{
			this.maxUsages = config.Usages;
			this.healAmount = config.HealAmount;
		}

		public override ActionLog Execute()
		{
			ActionLog log = base.Execute();
			// base.Execute has already run IsAvailable, which rejects the call when no such ally
			// exists, so a soldier is found here.
			Soldier targetSoldier = FindAdjacentWoundedSoldier();

			// The log records the value AddHealth returns, not the configured heal amount.
			int amountHealed = targetSoldier.AddHealth(healAmount);
			var healLog = new HealLogItem(targetSoldier.Id, amountHealed);
			log.Parameters.SetParameter(LogKey.Heal, healLog);

			// Counted only after a heal; with Usages 2, the third IsAvailable call fails.
			currentUsages++;

			return log;
		}

		public override AvailabilityResult IsAvailable()
		{
			if (Soldier.IsDead == true)
			{
				return AvailabilityResult.Error("Can't execute action. Soldier is dead.");
			}

			if (currentUsages >= maxUsages)
			{
				return AvailabilityResult.Error("Can't execute action. Heals count is greater than or equal to available amount.");
			}

			if (FindAdjacentWoundedSoldier() == null)
			{
				return AvailabilityResult.Error("Can't execute action. No adjacent wounded soldiers found.");
			}

			return AvailabilityResult.Ok;
		}

		private Soldier FindAdjacentWoundedSoldier()
		{
			Army army = Soldier.Army;
			// Picks the first match in the army's order and excludes the acting soldier, so a
			// soldier cannot heal itself.
			Soldier targetSoldier =
				army.AliveSoldiersOnArena.FirstOrDefault(item => item != Soldier && Soldier.IsSoldierAlongside(item) && item.IsWounded);
			return targetSoldier;
		}
	}
}
