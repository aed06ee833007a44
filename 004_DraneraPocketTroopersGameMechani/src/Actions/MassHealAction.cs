/*
 * Heals every wounded living ally of the acting soldier at once, leaving out the soldier itself.
 * Each execution counts as one use, however many allies are healed.
 */
using System.Linq;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;


namespace Dranera.PocketTroopers.GameMechanics.Actions
{
	public class MassHealAction : SoldierAction
	{
		readonly HealActionConfig config;
		int currentUsages;

		public MassHealAction(Soldier soldier, HealActionConfig config)
			: base(soldier, config)
		{
			this.config = config;
		}

		public override ActionLog Execute()
		{
			ActionLog log = base.Execute();
			IList<Soldier> allies = GetAllies();
			// ToList takes a snapshot before any AddHealth call, so heals in the loop cannot
			// change which allies are visited.
			var woundedAllies = allies.Where(soldier => soldier.IsWounded).ToList();

			var healLog = new HealLog();
			var allHeals = new List<SoldierIdentity>();
			foreach (Soldier woundedAlly in woundedAllies)
			{
				// Each ally receives the full configured amount, and the log holds what AddHealth
				// returns for that ally.
				int healed = woundedAlly.AddHealth(config.HealAmount);
				var healLogItem = new HealLogItem(woundedAlly.Id, healed);
				healLog.AddItem(healLogItem);

				allHeals.Add(woundedAlly.Id);
			}

			log.Parameters.SetParameter(LogKey.Heal, healLog);

			// One use per execute: healing three allies costs the same as healing one.
			currentUsages++;
			return log;
		}

		public override AvailabilityResult IsAvailable()
		{
			if (Soldier.IsDead == true)
			{
				return AvailabilityResult.Error("Can't execute action. Soldier is dead.");
			}

			if (currentUsages >= config.Usages)
			{
				return AvailabilityResult.Error("Can't execute action. Heals count is greater than or equal to available amount.");
			}

			var allies = GetAllies();

			if (allies.Any(soldier => soldier.IsWounded) == false)
			{
				return AvailabilityResult.Error("Nobody of the allies is wounded.");
			}

			return AvailabilityResult.Ok;
		}

		private List<Soldier> GetAllies()
		{
			// ToList copies the army's collection, so removing the acting soldier does not alter
			// the army.
			var allies = Soldier.Army.AliveSoldiersOnArena.ToList();
			allies.Remove(Soldier);
			return allies;
		}
	}
}
