/*
 * A one-shot soldier action that ends a soldier's invisibility: it always removes itself first,
 * then runs the base work and clears the flag only when the soldier is invisible, and otherwise
 * returns an empty log.
 */
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Actions
{
    public class DiscardInvisibilityAction : SoldierAction
    {
        public DiscardInvisibilityAction(Soldier soldier, ActionConfig config) : base(soldier, config)
        {
        }

        public override ActionLog Execute()
        {
            // Removal comes before the check, so the action leaves the soldier even when there is
            // no invisibility to end.
            Soldier.RemoveAction(this);

            if (Soldier.IsInvisible)
            {
                var log = base.Execute();
                Soldier.IsInvisible = false;

                return log;
            }

            // The empty log marks a run that had no invisibility to end.
            return ActionLog.Empty;
        }

        public override AvailabilityResult IsAvailable()
        {
            if (Soldier.IsDead)
            {
                return AvailabilityResult.Error("Can't execute discard invisibility action. Soldier is dead.");
            }

            return AvailabilityResult.Ok;
        }
    }
}
