/*
 * Chance-based shift along the X axis. On a successful roll the soldier moves a random distance
 * drawn with MinDistance and MaxDistance + 1 as bounds: toward higher X for the attacking camp and
 * lower X for the other. If the target cell is occupied, the first free cell alongside it is used
 * instead, and the final position goes into the log. IsAvailable rejects dead soldiers, soldiers
 * without a position, and configs whose range falls outside 1 to 8 cells.
 */
using System.Linq;

using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Actions
{
	public class RepositionAction : SoldierAction
	{
		private readonly RepositionActionConfig config;

		public RepositionAction(Soldier soldier, RepositionActionConfig config) : base(soldier, config)
		{
            this.config = config;
		}

		public override ActionLog Execute()
		{
            if (RandomService.CheckChanceInPercents(config.Chance))
            {
                ActionLog log = base.Execute();
                int distance = RandomService.Range(config.MinDistance, config.MaxDistance + 1);
                Position newPosition = Soldier.Position;
                if (Soldier.Army.Camp == Camp.Attacker)
                {
                    newPosition += new Position(distance, 0);
                }
                else
                {
                    newPosition -= new Position(distance, 0);
                }

                // When no free cell lies alongside, newPosition stays on the occupied cell and
                // MoveSoldier is still called with it.
                if (!Soldier.Arena.IsPositionEmpty(newPosition))
                {
                    var alongsidePositions = Soldier.Arena.GetFreeAlongsidePositions(newPosition);
                    if (alongsidePositions.Count > 0)
                    {
                        newPosition = alongsidePositions.First();
                    }
                }

                Soldier.Arena.MoveSoldier(Soldier, newPosition);
                // The logged value is read back from the soldier after MoveSoldier, not taken from
                // the computed target.
                log.Parameters.SetParameter(LogKey.Position, Soldier.Position);
                return log;
            }
            // A failed chance roll returns the empty log.
            return ActionLog.Empty;
        }

        public override AvailabilityResult IsAvailable()
        {
            if (Soldier.IsDead)
            {
                return AvailabilityResult.Error("Can't execute action. Soldier is dead.");
            }
            if (!Soldier.HasPosition)
            {
                return AvailabilityResult.Error("Soldier position on the battle field is not specified.");
            }
		    // Execute does not check these distance bounds itself; only IsAvailable enforces them.
		    if (config.MinDistance < 1)
		    {
                return AvailabilityResult.Error("Can't reposition soldier for less than 1 cell.");
		    }
		    if (config.MaxDistance > 8)
		    {
                return AvailabilityResult.Error("Can't reposition soldier for more than 8 cells.");
		    }
		    return AvailabilityResult.Ok;
		}
	}
}
