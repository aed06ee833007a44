/*
 * A one-shot soldier action: it runs the base action's work, then removes itself from its soldier,
 * and reports as available for any soldier who is not dead.
 */
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Actions
{
    public class DiscardHollywoodBulletsAction : SoldierAction
    {
        public DiscardHollywoodBulletsAction(Soldier soldier, ActionConfig config) : base(soldier, config)
        {
        }

        public override ActionLog Execute()
        {
            var log = base.Execute();
            // Removal comes after the base run, so the action is taken off its soldier once it has
            // run.
            Soldier.RemoveAction(this);

            return log;
        }

        public override AvailabilityResult IsAvailable()
        {
            if (Soldier.IsDead)
            {
                return AvailabilityResult.Error("Can't execute discard \"Hollywood Bullets\" action. Soldier is dead.");
            }

            return AvailabilityResult.Ok;
        }
    }
}
