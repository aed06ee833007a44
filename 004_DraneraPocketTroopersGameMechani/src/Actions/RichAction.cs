/*
 * Adds the configured money bonus to the army's earnings and logs it, but only for a living
 * soldier whose army is the arena's winner.
 */
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Actions
{
	public class RichAction : SoldierAction
	{
		private readonly RichActionConfig config;

		public RichAction(Soldier soldier, RichActionConfig config) : base(soldier, config)
		{
			this.config = config;
		}

		public override ActionLog Execute()
		{
			var log = base.Execute();
			
			Soldier.Army.MoneyEarned += config.Bonus;
			log.Parameters.SetParameter(LogKey.Money, config.Bonus);

			return log;
		}

		public override AvailabilityResult IsAvailable()
		{
			if (Soldier.IsDead)
			{
				return AvailabilityResult.Error("Can't execute action. Soldier is dead.");
			}

			// Winner is compared with the soldier's own army, so soldiers of a losing army get an
			// error result and earn nothing.
			if (Soldier.Arena.Winner != Soldier.Army)
			{
				return AvailabilityResult.Error("Can't execute action. Soldier's army is not a winner.");
			}

			return AvailabilityResult.Ok;
		}
	}
}
