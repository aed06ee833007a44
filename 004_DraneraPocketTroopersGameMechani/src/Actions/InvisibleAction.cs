/*
 * Invisibility that lasts for a number of Execute calls or until the soldier attacks. The first
 * call sets IsInvisible and hooks the Started event of each attack action. The call whose count
 * equals the duration queues a DiscardInvisibilityAction for the start of a round, and the next
 * call unhooks and removes this action. Starting any hooked attack ends the effect at once: the
 * handler clears the flag, marks that attack's log with DiscardInvisibility, then unhooks and
 * removes this action.
 */
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Actions
{
    public class InvisibleAction : SoldierAction
    {
        private readonly int duration;
        private int currentDuration;

        public InvisibleAction(Soldier soldier, HasDurationActionConfig config)
            : base(soldier, config)
        {
            duration = config.Duration;
        }

        public override ActionLog Execute()
        {
            currentDuration++;
            if (currentDuration == 1)
            {
                SubscribeToAttackActionStartedEvents();
                Soldier.IsInvisible = true;
            }

            // With duration 1, the first call both turns invisibility on and queues the discard
            // action.
            if (currentDuration == duration)
            {
                var config = new ActionConfig(ActionName.DiscardInvisibility, ActionPhase.StartRound);
                var discardInvisibilityAction = new DiscardInvisibilityAction(Soldier, config);
                Soldier.AddAction(discardInvisibilityAction);
            }

            // This branch does not reset IsInvisible.
            if (currentDuration > duration)
            {
                UnsubscribeFromAttackActionStartedEvents();
                Soldier.RemoveAction(this);
            }
            // Only the first call returns a log. Later calls return null rather than
            // ActionLog.Empty, so callers receive null for them.
            return currentDuration == 1 ? base.Execute() : null;
        }

        public override AvailabilityResult IsAvailable()
        {
            if (Soldier.IsDead)
            {
                return AvailabilityResult.Error("Can't execute action. Soldier is dead.");
            }
            if (currentDuration > duration)
            {
                return AvailabilityResult.Error("Can't execute invisible action. Current duration is greater than action duration.");
            }
            return AvailabilityResult.Ok;
        }

        private void SubscribeToAttackActionStartedEvents()
        {
            foreach (AttackAction action in Soldier.GetAttackActions())
            {
                action.Started += HandleAttackActionStartedEvent;
            }
        }

        private void UnsubscribeFromAttackActionStartedEvents()
        {
            foreach (AttackAction action in Soldier.GetAttackActions())
            {
                action.Started -= HandleAttackActionStartedEvent;
            }
        }

        private void HandleAttackActionStartedEvent(object sender, ActionLogEventArgs e)
        {
            Soldier.IsInvisible = false;
            e.ActionLog.Parameters.SetParameter(LogKey.DiscardInvisibility, true);
            // Unhooking from every attack action here means only the first attack started while
            // invisible reaches this handler.
            UnsubscribeFromAttackActionStartedEvents();
            Soldier.RemoveAction(this);
        }
    }
}
