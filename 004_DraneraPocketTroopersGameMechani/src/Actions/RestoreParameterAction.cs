/*
 * Delayed parameter change. Each Execute counts one call, and the call whose count equals the
 * duration adds AddValue to the configured parameter, logs the parameter and amount, and removes
 * this action. ReplaceWith merges rather than swaps when the new action targets the same
 * parameter: the countdown restarts, the newer duration applies and the amounts add up.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Actions
{
    public class RestoreParameterAction : SoldierAction, IReplaceableAction
    {
        private readonly BaseParameter parameter;
        private int addValue;
        private int duration;
        private int currentDuration;

        public RestoreParameterAction(Soldier soldier, RestoreParameterActionConfig config) : base(soldier, config)
        {
            parameter = config.Parameter;
            addValue = config.AddValue;
            duration = config.Duration;
        }

        public override ActionLog Execute()
        {
            currentDuration++;
			if (currentDuration != duration)
			{
                return ActionLog.Empty;
			}
            ActionLog log = base.Execute();
            Soldier.ChangeParameter(parameter, addValue);
            Soldier.RemoveAction(this);
            log.Parameters.SetParameter(LogKey.Parameter, parameter);
            log.Parameters.SetParameter(LogKey.Amount, addValue);

            return log;
        }

        public override AvailabilityResult IsAvailable()
        {
            if (Soldier.IsDead)
            {
                return AvailabilityResult.Error("Can't execute restore parameter action. Soldier is dead.");
            }
            if (currentDuration > duration)
            {
                return AvailabilityResult.Error("Can't execute restore parameter action. Current duration is greater than effect duration.");
            }
            return AvailabilityResult.Ok;
        }

        public void ReplaceWith(IReplaceableAction action)
        {
            var replaceAction = action as RestoreParameterAction;
            if (replaceAction != null && replaceAction.parameter == parameter)
            {
                currentDuration = 0;
                duration = replaceAction.duration;
                // Example: a pending +2 merged with a +3 of duration 4 on the same parameter
                // becomes one pending +5 that fires on the fourth call after the merge.
                addValue += replaceAction.addValue;
            }
            else
            {
                // For a different replacement, the pending amount is applied at once, so the
                // change this action held is not dropped by the swap.
                Soldier.ChangeParameter(parameter, addValue);
                Soldier.RemoveAction(this);
                Soldier.AddAction((SoldierAction) action);
            }
        }
    }
}
