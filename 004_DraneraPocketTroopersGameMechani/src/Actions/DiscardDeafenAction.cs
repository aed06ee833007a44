/*
 * Timed removal of the deafened state. Each Execute counts one call, and only the call whose count
 * equals the duration clears IsDeafened and removes this action from the soldier. ReplaceWith
 * swaps this action for another on the soldier. It clears the flag only when the replacement is a
 * different kind, because a new DiscardDeafenAction keeps the soldier deafened and starts its own
 * count from zero.
 */
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Actions
{
	public class DiscardDeafenAction : SoldierAction, IReplaceableAction
	{
        private readonly int duration;
        private int currentDuration;

		public DiscardDeafenAction(Soldier soldier, ActionConfig config, int duration) : base(soldier, config)
		{
            this.duration = duration;
		}

		public override ActionLog Execute()
		{
            currentDuration++;
            // Example: with duration 3, calls one and two return the empty log and call three
            // clears the flag. If duration is 0 or less, the count never equals it and the flag is
            // not cleared here.
            if (currentDuration != duration)
            {
                return ActionLog.Empty;
            }
			ActionLog log = base.Execute();

            Soldier.IsDeafened = false;
            Soldier.RemoveAction(this);

			return log;
		}

        public override AvailabilityResult IsAvailable()
        {
            if (Soldier.IsDead)
            {
                return AvailabilityResult.Error("Can't execute discard deafen action. Soldier is dead.");
            }
            if (currentDuration > duration)
            {
                return AvailabilityResult.Error("Can't execute discard deafen action. Current duration is greater than effect duration.");
            }
            return AvailabilityResult.Ok;
        }

        public void ReplaceWith(IReplaceableAction action)
        {
            if (!(action is DiscardDeafenAction))
            {
                Soldier.IsDeafened = false;
            }
            Soldier.RemoveAction(this);
            Soldier.AddAction((SoldierAction) action);
        }
	}
}
