/*
 * Assigns start positions in one column at each camp's edge: x 0 for the attacker and the last
 * column for the defender. PlaceSquad lays out a whole unplaced squad in consecutive rows around
 * the middle of the depth. SetSoldierPosition then computes a row for one more soldier next to an
 * already placed squad. The two calls rely on that order, because PlaceSquad refuses a squad with
 * any placed soldier and SetSoldierPosition refuses one with any unplaced soldier.
 */
namespace Dranera.PocketTroopers.Common.Simulation
{
    using System;
    using System.Linq;
    using Dranera.PocketTroopers.Common.Utils;

    public class DefaultDispositionManager : IDispositionManager
    {
        private readonly int arenaDepth;
        private readonly int arenaWidth;

        public DefaultDispositionManager(int arenaWidth, int arenaDepth)
        {
            // Both sizes must be positive.
            AssertUtils.IsValidArg(arenaWidth > 0, "arenaWidth");
            AssertUtils.IsValidArg(arenaDepth > 0, "arenaDepth");

            this.arenaWidth = arenaWidth;
            this.arenaDepth = arenaDepth;
        }

        public void PlaceSquad(SquadInfo squadInfo)
        {
            AssertUtils.NotNull(squadInfo, "squadInfo");
            if (squadInfo.Soldiers.Any(item => item.StartPosition != null))
            {
                throw new InvalidOperationException(
                    "Soldiers in squad already have a start positions. Use PlaceSoldier() method instead.");
            }

            // Example: depth 5 and 3 soldiers give first y = 5 / 2 - 3 / 2 = 2 - 1 = 1, so rows 1,
            // 2 and 3 in the squad's enumeration order.
            var position = GetFirstPosition(squadInfo.Camp, squadInfo.SoldiersCount);
            foreach (var soldier in squadInfo.Soldiers)
            {
                soldier.StartPosition = position;
                // Each position is derived from the one just assigned, one row further down.
                position = GetNextPosition(soldier.StartPosition);
            }
        }

        public void SetSoldierPosition(SquadInfo squadInfo, SoldierInfo soldierInfo)
        {
            AssertUtils.NotNull(squadInfo, "squadInfo");
            AssertUtils.NotNull(soldierInfo, "soldierInfo");

            if (squadInfo.Soldiers.Any(item => item.StartPosition == null))
            {
                throw new InvalidOperationException("Soldiers in squad do not have a start positions. Add soldier to the squad and use PlaceSquad() method instead.");
            }

            // soldierInfo must not yet be in the squad. This method only sets its StartPosition
            // and does not add it.
            if (squadInfo.HasSoldier(soldierInfo.Identity))
            {
                throw new InvalidOperationException("Squad already has a soldier with the same identity.");
            }

            if (squadInfo.IsFull)
            {
                throw new InvalidOperationException("Squad is full. Remove the soldier from the squad first.");
            }

            // Sorted by row so that the first soldier is the topmost one.
            var orderedSoldiers =
                squadInfo.Soldiers.OrderBy(item => item.StartPosition.Y).ToList();
            var firstSoldier = orderedSoldiers.FirstOrDefault();

            if (firstSoldier != null)
            {
                Position newSoldierStartPosition = null;

                // If the top soldier is not at row 0, the new soldier takes the row just above it;
                // a top at y 2 gives y 1.
                if (firstSoldier.StartPosition.Y > 0)
                {
                    newSoldierStartPosition = GetNextPosition(firstSoldier.StartPosition, downY: false);
                }
                else
                {
                    // The top soldier is at row 0, so the candidate starts at row 1. The loop
                    // walks the sorted soldiers from the second, moves the candidate down one row
                    // while a soldier's position equals it (as Position's != decides) and stops at
                    // the first that does not.
                    newSoldierStartPosition = GetNextPosition(firstSoldier.StartPosition, downY: true);
                    for (int i = 1; i < orderedSoldiers.Count; i++)
                    {
                        if (orderedSoldiers[i].StartPosition != newSoldierStartPosition)
                        {
                            break;
                        }

                        newSoldierStartPosition = GetNextPosition(newSoldierStartPosition, downY: true);
                    }
                }

                soldierInfo.StartPosition = newSoldierStartPosition;
            }
            else
            {
                // Empty squad: the soldier goes where a squad of one would start; depth 5 gives y
                // 2.
                soldierInfo.StartPosition = GetFirstPosition(squadInfo.Camp, 1);
            }
        }

        private static Position GetNextPosition(Position position, bool downY = true)
        {
            // downY true adds one to Y and false subtracts one; X is kept.
            return new Position(position.X, position.Y + (downY ? 1 : -1));
        }

        private Position GetFirstPosition(Camp camp, int soldiersCount)
        {
            // The defender uses the last column; width 8 gives x 7.
            var x = camp == Camp.Attacker ? 0 : arenaWidth - 1;
            // Integer division centres the block: depth 4 with 4 soldiers gives y 0, so rows 0 to
            // 3.
            var y = arenaDepth / 2 - soldiersCount / 2;

            return new Position(x, y);
        }
    }
}
