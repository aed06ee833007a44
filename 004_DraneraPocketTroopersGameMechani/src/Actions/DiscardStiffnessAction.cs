/*
 * Counts down a stiffness effect and lifts it. Each Execute adds one to a call counter. The call
 * whose count matches the configured duration clears IsImmovable, removes this action from the
 * soldier and returns the base log. ReplaceWith swaps this action for another on the soldier. It
 * keeps the soldier immovable only when the newcomer is also a DiscardStiffnessAction, whose own
 * counter starts from zero.
 */
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Actions
{
	public class DiscardStiffnessAction : SoldierAction, IReplaceableAction
	{
        private readonly int duration;
        private int currentDuration;

		public DiscardStiffnessAction(Soldier soldier, ActionConfig config, int duration) : base(soldier, config)
		{
            this.duration = duration;
		}

		public override ActionLog Execute()
		{
            currentDuration++;
            if (currentDuration != duration)
            {
                // The empty log means no log for the intermediate turns.
                return ActionLog.Empty;
            }
			ActionLog log = base.Execute();

            Soldier.IsImmovable = false;
            Soldier.RemoveAction(this);

			return log;
		}

        public override AvailabilityResult IsAvailable()
        {
            if (Soldier.IsDead)
            {
                return AvailabilityResult.Error("Can't execute discard stiffness action. Soldier is dead.");
            }
            // With a positive duration this branch is not normally reached, because Execute
            // removes the action when the count equals the duration.
            if (currentDuration > duration)
            {
                return AvailabilityResult.Error("Can't execute discard stiffness action. Current duration is greater than effect duration.");
            }
            return AvailabilityResult.Ok;
        }

        public void ReplaceWith(IReplaceableAction action)
        {
            if (!(action is DiscardStiffnessAction))
            {
                Soldier.IsImmovable = false;
            }
            Soldier.RemoveAction(this);
            Soldier.AddAction((SoldierAction) action);
        }
	}
}
