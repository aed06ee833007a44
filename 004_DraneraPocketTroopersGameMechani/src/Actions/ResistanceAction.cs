/*
 * Temporary resistance. The first Execute call sets IsResistant and returns the base log, and
 * later calls return the empty log. The first call whose count exceeds the duration removes this
 * action and clears the flag. Example: with duration 2 the soldier stays resistant through calls
 * one and two, and the effect ends on call three.
 */
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Actions
{
	public class ResistanceAction : SoldierAction
	{
		private readonly int duration;
		private int currentDuration;

		public ResistanceAction(Soldier soldier, HasDurationActionConfig config) : base(soldier, config)
		{
            duration = config.Duration;
		}

		public override ActionLog Execute()
		{
			currentDuration++;
			if (currentDuration == 1)
			{
                Soldier.IsResistant = true;
				return base.Execute();
			}
			if (currentDuration > duration)
			{
				Soldier.RemoveAction(this);
                Soldier.IsResistant = false;
			}
			return ActionLog.Empty;
		}

		public override AvailabilityResult IsAvailable()
		{
            if (Soldier.IsDead)
            {
                return AvailabilityResult.Error("Can't execute resistance action. Soldier is dead.");
            }
		    if (currentDuration > duration)
		    {
                return AvailabilityResult.Error("Can't execute resistance action. Current duration is greater than action duration.");
		    }
		    return AvailabilityResult.Ok;
		}
	}
}
