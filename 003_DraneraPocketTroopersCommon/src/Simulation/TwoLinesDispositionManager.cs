/*
 * Places a whole squad near its camp's edge, filling rows outward from the middle of the depth.
 * Each soldier's column is shifted by a random offset. PlaceSquad builds one position per arena
 * row and hands them out in the squad's enumeration order. Placing a single soldier is not
 * supported and throws NotSupportedException.
 */
namespace Dranera.PocketTroopers.Common.Simulation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dranera.PocketTroopers.Common.Utils;

    public class TwoLinesDispositionManager : IDispositionManager
    {
        private readonly int arenaDepth;
        private readonly int arenaWidth;
        private readonly IRandomService randomService;

        public TwoLinesDispositionManager(int arenaWidth, int arenaDepth, IRandomService randomService)
        {
            AssertUtils.NotNull(randomService, "randomService");
            AssertUtils.IsValidArg(arenaWidth > 0, "arenaWidth");
            AssertUtils.IsValidArg(arenaDepth > 0, "arenaDepth");
            this.arenaWidth = arenaWidth;
            this.arenaDepth = arenaDepth;
            this.randomService = randomService;
        }

        public void PlaceSquad(SquadInfo squadInfo)
        {
            AssertUtils.NotNull(squadInfo, "squadInfo");
            // Same precondition as the default manager: no soldier may be placed yet.
            if (squadInfo.Soldiers.Any(item => item.StartPosition != null))
            {
                throw new InvalidOperationException(
                    "Soldiers in squad already have a start positions. Use PlaceSoldier() method instead.");
            }
            
            var positions = GetPositions(squadInfo.Camp);

            PlaceSquad(squadInfo, positions);
        }

        public void SetSoldierPosition(SquadInfo squadInfo, SoldierInfo soldierInfo)
        {
            throw new NotSupportedException("Setting a single soldier position is not supported by this disposition manager.");
        }

        private static void PlaceSquad(SquadInfo squadInfo, IList<Position> positions)
        {
            var index = 0;
            // There is one position per row, so the squad may have at most arenaDepth soldiers; a
            // larger squad indexes past the list and the List indexer throws.
            foreach (var soldier in squadInfo.Soldiers)
            {
                soldier.StartPosition = positions[index];
                index++;
            }
        }

        private IList<Position> GetPositions(Camp camp)
        {
            var positions = new List<Position>();
            // Start row is the centre, rounded down on odd depth. Example: depth 5 gives rows 2, 1,
            // 3, 0, 4; depth 4 gives rows 2, 1, 3, 0.
            var y = arenaDepth / 2;
            // Steps of -1, +2, -3, +4 alternate around the start row. The update after the last
            // row is computed but never used.
            var sign = -1;
            // Base column before the random offset: 0 for the attacker and arenaWidth - 2 for the
            // defender, so width 8 gives 6.
            var x = camp == Camp.Attacker ? 0 : arenaWidth - 2;
            for (int i = 0; i < arenaDepth; i++)
            {
                // The offset comes from randomService.Range(0, 2) and is drawn anew for each row.
                positions.Add(new Position(x + randomService.Range(0, 2), y));
                y += (sign * (i + 1));
                sign *= -1;
            }

            return positions;
        }
    }
}
