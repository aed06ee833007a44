/*
 * Applies a configured bonus to one soldier parameter each time it executes, then logs which
 * parameter changed and by how much.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Actions
{
	public class ParameterBonusAction : SoldierAction
	{
		private readonly BaseParameter parameter;
		private readonly int bonusAmount;

		public ParameterBonusAction(Soldier soldier, ParameterBonusActionConfig config) : base(soldier, config)
		{
			parameter = config.Parameter;
			bonusAmount = config.Amount;
		}

		public override ActionLog Execute()
		{
			var log = base.Execute();

			this.Soldier.ChangeParameter(parameter, bonusAmount);
			log.Parameters.SetParameter(LogKey.Parameter, parameter);
			log.Parameters.SetParameter(LogKey.Amount, bonusAmount);


			return log;
		}

		/// <summary>
		/// Only a dead soldier blocks this action, and there is no use counter, so every execution
		/// calls ChangeParameter again with the same amount.
		/// </summary>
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
