/*
 * Free-reload effect. Executing the action attaches a handler to the Attacked event of each of the
 * soldier's weapons. Each attack then reloads the weapon that fired, until the number of attacks
 * reaches the configured duration. On that attack the handler detaches itself, removes this action
 * and adds a DiscardHollywoodBulletsAction for the start-of-round phase. One counter in this
 * instance counts attacks across all weapons together.
 */
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Actions
{
	public class HollywoodBulletsAction : SoldierAction
	{
		private readonly int duration;

		private int currentDuration;

		public HollywoodBulletsAction(Soldier soldier, HasDurationActionConfig config) : base(soldier, config)
		{
            duration = config.Duration;
		}

		public override ActionLog Execute()
		{
			ActionLog log = base.Execute();

			// Unsubscribing first keeps a single handler per weapon when Execute runs more than
			// once.
			UnsubscribeFromShotEvents();
			SubscribeToShotEvents();

			return log;
		}

        public override AvailabilityResult IsAvailable()
        {
            if (Soldier.IsDead)
            {
                return AvailabilityResult.Error("Can't execute action. Soldier is dead.");
            }
            if (currentDuration > duration)
            {
                return AvailabilityResult.Error("Can't execute \"Hollywood Bullets\" action. Current duration is greater than action duration.");
            }
            return AvailabilityResult.Ok;
        }

		private void SubscribeToShotEvents()
		{
			foreach (Weapon weapon in Soldier.GetWeapons())
			{
				weapon.Attacked += HandleAttackedEvent;
			}
		}

		private void UnsubscribeFromShotEvents()
		{
			foreach (Weapon weapon in Soldier.GetWeapons())
			{
				weapon.Attacked -= HandleAttackedEvent;
			}
		}

		private void HandleAttackedEvent(object sender, System.EventArgs e)
		{
			currentDuration++;
			// Example: with duration 2, the first and second attacks both reload, and the second
			// also runs the cleanup below.
			if (currentDuration <= duration)
			{
				var weapon = (Weapon)sender;
				weapon.Reload();
			}
			if (currentDuration == duration)
			{
				UnsubscribeFromShotEvents();
				Soldier.RemoveAction(this);
				var config = new ActionConfig(ActionName.DiscardHollywoodBullets, ActionPhase.StartRound);
				var discardAction = new DiscardHollywoodBulletsAction(Soldier, config);
				Soldier.AddAction(discardAction);
			}
		}
	}
}
