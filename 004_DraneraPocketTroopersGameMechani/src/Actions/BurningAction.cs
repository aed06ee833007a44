/*
 * Deals a fixed amount of damage from a stored attacker to the soldier on each execution and logs
 * each hit as burning damage. After the configured number of ticks it removes itself and queues a
 * DiscardBurningAction for the start of a round. ReplaceWith swaps it out for another replaceable
 * action on the same soldier.
 */
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Actions
{
	public class BurningAction : SoldierAction, IReplaceableAction
	{
		private readonly Soldier attacker;
		private readonly int duration;
		private readonly int damage;
		private int currentDuration;

		public BurningAction(Soldier soldier, ActionConfig config, Soldier attacker, int duration, int damage)
			: base(soldier, config)
		{
			this.attacker = attacker;
			this.duration = duration;
			this.damage = damage;
		}

		public override ActionLog Execute()
		{
			var log = base.Execute();

			// The count goes up before the check below, so with duration 3 the third execution
			// deals damage and then ends the effect.
			++currentDuration;
			attacker.CauseDamage(Soldier, damage, isCrit: false);
			// IsDead is read after CauseDamage, so the log shows whether this tick killed the
			// soldier.
			var damageItem = new DamageLogItem(Soldier.Id, damage, Soldier.IsDead)
			{
				Effect = DamageItemEffect.Burning
			};

			log.Parameters.SetParameter(LogKey.DamageItem, damageItem);

			if (currentDuration == duration)
			{
				Soldier.RemoveAction(this);
				var config = new ActionConfig(ActionName.DiscardBurning, ActionPhase.StartRound);
				var discardBurningAction = new DiscardBurningAction(Soldier, config);
				Soldier.AddAction(discardBurningAction);
			}

			return log;
		}

		public override AvailabilityResult IsAvailable()
		{
			if (Soldier.IsDead)
			{
				return AvailabilityResult.Error("Can't execute burning action. Soldier is dead.");
			}

			if (currentDuration >= duration)
			{
				return AvailabilityResult.Error("Can't execute burning action. Current duration is greater than or equal to effect duration.");
			}

			return AvailabilityResult.Ok;
		}

		public void ReplaceWith(IReplaceableAction action)
		{
			Soldier.RemoveAction(this);
			Soldier.AddAction((SoldierAction)action);
		}
	}
}
