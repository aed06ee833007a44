/*
 * Records an experience change of the given amount in an action log without touching the soldier
 * itself; it is always available, even for a dead soldier.
 */
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;


namespace Dranera.PocketTroopers.GameMechanics.Actions
{
	public class ExperienceChangedAction : SoldierAction
	{
		readonly int changeValue;

		public ExperienceChangedAction(Soldier soldier, int changeValue)
			: base(soldier, new ActionConfig(ActionName.ExperienceChanged))
		{
			this.changeValue = changeValue;
		}

		public override ActionLog Execute()
		{
			ActionLog log = base.Execute();
			log.Parameters.SetParameter(LogKey.Amount, changeValue);
			return log;
		}

		public override AvailabilityResult IsAvailable()
		{
			return AvailabilityResult.Ok;
		}
	}
}
