/*
 * A soldier action that runs once and then takes itself off its soldier; it can also be swapped
 * for another replaceable action.
 */
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;


namespace Dranera.PocketTroopers.GameMechanics.Actions
{
    public class DiscardBurningAction : SoldierAction, IReplaceableAction
    {
        public DiscardBurningAction(Soldier soldier, ActionConfig config) : base(soldier, config)
        {
        }

        public override ActionLog Execute()
        {
            var log = base.Execute();
            // Removal follows the base run, so the action fires only once.
            Soldier.RemoveAction(this);

            return log;
        }

        public override AvailabilityResult IsAvailable()
        {
            if (Soldier.IsDead)
            {
                return AvailabilityResult.Error("Can't execute discard burning action. Soldier is dead.");
            }

            return AvailabilityResult.Ok;
        }

        public void ReplaceWith(IReplaceableAction action)
        {
            Soldier.RemoveAction(this);
            // The cast throws InvalidCastException if the replacement is not a SoldierAction, and
            // by then this action is already removed.
            Soldier.AddAction((SoldierAction)action);
        }
    }
}
