/*
 * Moves points between two soldier parameters in one step. Execute raises one parameter by the
 * increase amount and lowers another by the decrease amount, both copied from the config at
 * construction. It then records both parameters and both amounts in the log. The only availability
 * condition is that the soldier is alive.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Actions
{
    public class ParameterRedistributionAction : SoldierAction
    {
        private readonly BaseParameter parameterToIncrease;
        private readonly int increaseAmount;
        private readonly BaseParameter parameterToDecrease;
        private readonly int decreaseAmount;

        public ParameterRedistributionAction(Soldier soldier, ParameterRedistributionActionConfig config) : base(soldier, config)
        {
            parameterToIncrease = config.ParameterToIncrease;
            increaseAmount = config.IncreaseAmount;
            parameterToDecrease = config.ParameterToDecrease;
            decreaseAmount = config.DecreaseAmount;
        }

        public override ActionLog Execute()
        {
            ActionLog log = base.Execute();
            Soldier.ChangeParameter(parameterToIncrease, increaseAmount);
            // The decrease is stored as a positive number and negated here. Example:
            // IncreaseAmount 2 and DecreaseAmount 3 change the two parameters by +2 and -3, while
            // the log records 3, not -3.
            Soldier.ChangeParameter(parameterToDecrease, -decreaseAmount);
            log.Parameters.SetParameter(LogKey.IncreaseAmountParameter, parameterToIncrease);
            log.Parameters.SetParameter(LogKey.IncreaseValue, increaseAmount);
            log.Parameters.SetParameter(LogKey.DecreaseAmountParameter, parameterToDecrease);
            log.Parameters.SetParameter(LogKey.DecreaseValue, decreaseAmount);

            return log;
        }

        public override AvailabilityResult IsAvailable()
        {
            if (Soldier.IsDead)
            {
                return AvailabilityResult.Error("Can't execute action. Soldier is dead.");
            }
            return AvailabilityResult.Ok;
        }
    }
}
