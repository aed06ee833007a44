/*
 * Heals the soldier by a fixed amount on each execution while the soldier is wounded. The action
 * stops being available once its execution count passes the configured duration.
 */
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Actions
{
	public class RegenerationAction : SoldierAction
	{
		private readonly int regenerationAmount;
		private readonly int duration;
		private int currentDuration;

		public RegenerationAction(Soldier soldier, RegenerationActionConfig config)
			: base(soldier, config)
		{
			regenerationAmount = config.RegenerationAmount;
			duration = config.Duration;
		}

		public override ActionLog Execute()
		{
			// Returns the empty log on turns when the soldier is not wounded.
			ActionLog log = ActionLog.Empty;
			if (Soldier.IsWounded)
			{
				log = base.Execute();

				int healthAdded = Soldier.AddHealth(regenerationAmount);

				var healthItem = new HealLogItem(this.Soldier.Id, healthAdded);
				log.Parameters.SetParameter(LogKey.HealItem, healthItem);
			}

			// Counts every execution, healed or not, so turns spent unwounded still use up the
			// duration.
			++currentDuration;
			return log;
		}

		public override AvailabilityResult IsAvailable()
		{
			if (Soldier.IsDead)
			{
				return AvailabilityResult.Error("Can't execute action. Soldier is dead.");
			}

			// The comparison is strict: with duration 2 the action stays available at counts 0, 1
			// and 2, which allows three executions.
			if (currentDuration > duration)
			{
				return AvailabilityResult.Error("Can't execute regeneration action. Current duration is greater than action duration.");
			}
	
			return AvailabilityResult.Ok;
		}
	}
}
