/*
 * Revives a dead ally. It picks the first dead soldier of the same army, other than this soldier,
 * that lies within MaxRange and has a free cell beside it. If this soldier is not already beside
 * that corpse, it moves to the free cell nearest by Manhattan distance. The corpse then gets
 * HealAmount health, and the position and a heal entry go into the log. Each use counts against
 * MaxUsages.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;

namespace Dranera.PocketTroopers.GameMechanics.Actions
{
	public class ResurrectionAction : SoldierAction
	{
		private readonly ResurrectionActionConfig config;
        private int currentUsages;

		public ResurrectionAction(Soldier soldier, ResurrectionActionConfig config) : base(soldier, config)
		{
			this.config = config;
            currentUsages = 0;
            throw new NotImplementedException("This action is not working correctly any more, because dead soldiers are removed from the grid from now.");
		}

		public override ActionLog Execute()
		{
			var log = base.Execute();
			var corpse = FindDeadAllyWithinRange();
			// Execute looks the corpse up again and does not handle a null result, so it depends
			// on IsAvailable having found one.
			if (!Soldier.IsSoldierAlongside(corpse))
			{
				MoveToCorpse(corpse.Position);
			}
			corpse.AddHealth(config.HealAmount);
			var healLogItem = new HealLogItem(corpse.Id, config.HealAmount);
			log.Parameters.SetParameter(LogKey.Position, Soldier.Position);
			log.Parameters.SetParameter(LogKey.HealItem, healLogItem);
            currentUsages++;

			return log;
		}

        public override AvailabilityResult IsAvailable()
        {
            if (Soldier.IsDead)
            {
                return AvailabilityResult.Error("Can't execute action. Soldier is dead.");
            }
            if (currentUsages >= config.MaxUsages)
            {
                return AvailabilityResult.Error("Can't execute action. Action reached usages limit.");
            }
            if (FindDeadAllyWithinRange() == null)
            {
                return AvailabilityResult.Error("Can't execute action. No adjacent dead allies found.");
            }
            return AvailabilityResult.Ok;
        }

		private Soldier FindDeadAllyWithinRange()
		{
			var army = Soldier.Army;
			// Filtering on a free neighbouring cell means MoveToCorpse has a cell to choose, as
			// long as the arena has not changed since this search.
			var corpse = army.DeadSoldiersOnArena.FirstOrDefault(
				item => item != Soldier && Soldier.GetDistanceToSoldier(item) <= config.MaxRange && HasFreeAlongsideCell(item.Position));

			return corpse;
		}

		private void MoveToCorpse(Position corpsePosition)
		{
			var arena = Soldier.Arena;
			var positions = arena.GetFreeAlongsidePositions(corpsePosition);

			// Example: from (0,0), free cells (2,1) and (1,3) score 3 and 4, so (2,1) is chosen.
			// OrderBy is stable, so ties keep the arena's order.
			positions = positions.OrderBy(item => Math.Abs((Soldier.Position - item).X) + Math.Abs((Soldier.Position - item).Y)).ToList();
			Soldier.Arena.MoveSoldier(Soldier, positions[0]);
		}

		private bool HasFreeAlongsideCell(Position target)
		{
			IList<Position> freePositions = Soldier.Arena.GetFreeAlongsidePositions(target);
			return freePositions.Count > 0;
		}
	}
}
