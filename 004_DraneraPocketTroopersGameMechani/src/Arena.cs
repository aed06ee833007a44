namespace Dranera.PocketTroopers.GameMechanics {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Common;
    using Common.Simulation;
    using Common.Utils;

    /// <summary>
    /// Represents a place, where simulation takes place.
    /// </summary>
    public sealed class Arena : IRandomService {
        # region Fields
        private readonly IRandomService randomService;
        private readonly Dictionary<Camp, Army> armies;
        private readonly Grid grid;
        #endregion

        #region Properties
        /// <summary>
        /// Gets all the armies on the arena.
        /// </summary>
        public IEnumerable<Army> Armies {
            // Returns a new list built from the dictionary values on every call, so callers may
            // hold or enumerate it while armies are added without being affected by later changes.
            get { return armies.Select(armyItem => armyItem.Value).ToList(); }
        }

        /// <summary>
        /// Gets the width of the arena.
        /// </summary>
        public int Width {
            get { return grid.Width; }
        }

        /// <summary>
        /// Gets the depth of the arena.
        /// </summary>
        public int Depth {
            get { return grid.Depth; }
        }

        /// <summary>
        /// Gets a value indicating whether simulation of battle can go on.
        /// </summary>
        public bool IsEndOfBattle {
            // The battle ends when fewer than two armies still have a living soldier, which covers
            // both a single survivor and everyone dead.
            get { return Armies.Count(army => !army.IsDead) < 2; }
        }

        /// <summary>
        /// Gets the winner of the battle.
        /// </summary>
        public Army Winner {
            // Null while the battle goes on, and also null when every army is dead, which the
            // simulation reports as a draw.
            get { return IsEndOfBattle ? Armies.FirstOrDefault(army => !army.IsDead) : null; }
        }
        #endregion

        #region Construct and Init

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="width">Width of the arena.</param>
        /// <param name="depth">Depth of the arena.</param>
        /// <param name="randomService">Random service for game mechanics.</param>
        public Arena(int width, int depth, IRandomService randomService) {
            AssertUtils.IsValidArg(width > 0, "width");
            AssertUtils.IsValidArg(depth > 0, "depth");
            AssertUtils.NotNull(randomService, "randomService");

            this.grid = new Grid(width, depth);
            this.armies = new Dictionary<Camp, Army>();
            this.randomService = randomService;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Adds an army to the arena.
        /// </summary>
        /// <param name="army">Army to add.</param>
        public void AddArmy(Army army) {
            AssertUtils.NotNull(army, "army");

            // One army per camp; a second army with the same camp is rejected rather than
            // replacing the first.
            if (!this.armies.ContainsKey(army.Camp)) {
                this.armies.Add(army.Camp, army);
            } else {
                throw new InvalidOperationException("Can't add army. There is already an army in the data, that belongs to the same camp.");
            }
        }

        /// <summary>
        /// Gets an army by the specified camp.
        /// </summary>
        /// <param name="camp">Camp.</param>
        public Army GetArmy(Camp camp) {
            return this.armies.ContainsKey(camp) ? this.armies[camp] : null;
        }

        /// <summary>
        /// Puts the soldier at the specified position.
        /// </summary>
        /// <param name="soldier">Soldier.</param>
        /// <param name="position">Position.</param>
        public void PutSoldierAtPosition(Soldier soldier, Position position) {
            AssertUtils.NotNull(soldier, "soldier");

            // The soldier must already be added to an army registered here, so callers add the
            // soldier to its army first and place it afterwards.
            if (!IsSolderInArmy(soldier)) {
                throw new InvalidOperationException("Soldier does not belong to any army. Please, add soldier to the army.");
            }

            // Sets the back-reference before placing on the grid, so the soldier can query this
            // arena from then on.
            soldier.Arena = this;
            this.grid.PutSoldierAtPosition(soldier, position);
        }

        /// <summary>
        /// Gets alive soldier at the specified position.
        /// </summary>
        /// <param name="position">Position.</param>
        public Soldier GetSoldierAtPosition(Position position) {
            return this.grid.GetSoldierAtPosition(position);
        }

        /// <summary>
        /// Gets alive soldiers in the specified radius around a center.
        /// </summary>
        /// <param name="center">Center.</param>
        /// <param name="radius">Max number of cells from center, that a solder can be allocated to.</param>
        /// <returns>List of soldiers.</returns>
        public IList<Soldier> GetAliveSoldiersInRadius(Position center, int radius) {
            var soldiers = new List<Soldier>();

            // Scans the full square of side 2 * radius + 1 around the center, so corners count as
            // inside the radius; radius 1 checks the 8 neighbours. A negative radius yields an
            // empty list.
            for (var x = -radius; x <= radius; x++) {
                for (var y = -radius; y <= radius; y++) {
                    var position = center + new Position(x, y);
                    // The center cell itself is skipped, so the soldier standing there is never
                    // included.
                    if (position != center && IsPositionValid(position)) {
                        var soldier = this.GetSoldierAtPosition(position);
                        if (soldier != null && !soldier.IsDead) {
                            soldiers.Add(soldier);
                        }
                    }
                }
            }

            return soldiers;
        }

        /// <summary>
        /// Moves a soldier to the specified position.
        /// </summary>
        /// <param name="soldier">Soldier, whose position should be changed.</param>
        /// <param name="position">Position.</param>
        public void MoveSoldier(Soldier soldier, Position position) {
            AssertUtils.NotNull(soldier, "Soldier");

            if (!IsSolderInArmy(soldier)) {
                throw new InvalidOperationException("Soldier does not belong to any army. Please, add soldier to the army.");
            }

            this.grid.MoveSoldier(soldier, position);
        }

        /// <summary>
        /// Removes the soldier from the grid.
        /// </summary>
        /// <param name="soldier">Soldier.</param>
        public void RemoveSoldier(Soldier soldier) {
            AssertUtils.NotNull(soldier, "soldier");

            if (!IsSolderInArmy(soldier)) {
                throw new InvalidOperationException("Soldier does not belong to any army. Please, add soldier to the army.");
            }

            this.grid.RemoveSoldier(soldier);
        }

        /// <summary>
        /// Determines whether a specified position is empty.
        /// </summary>
        /// <param name="position">Position.</param>
        public bool IsPositionEmpty(Position position) {
            return this.grid.IsEmpty(position);
        }

        /// <summary>
        /// Determines whether a specified position is valid.
        /// </summary>
        /// <param name="position">Position.</param>
        public bool IsPositionValid(Position position) {
            return this.grid.IsPositionValid(position);
        }

        /// <summary>
        /// Gets a random enemy soldier.
        /// </summary>
        /// <param name="soldier">Soldier.</param>
        /// <param name="lstExcept">Collection of soldiers to exclude from the list of potential targets.</param>
        /// <returns>An enemy soldier.</returns>
        public Soldier GetRandomEnemy(Soldier soldier, IList<Soldier> lstExcept = null) {
            AssertUtils.NotNull(soldier, "soldier");
            if (!IsSolderInArmy(soldier)) {
                throw new InvalidOperationException("Soldier does not belong to any army. Please, add soldier to the army.");
            }

            var possibleEnemies = new List<Soldier>();
            // Every army other than the soldier's own counts as hostile, so with three or more
            // camps all the others are candidates.
            foreach (var army in Armies) {
                if (!army.Equals(soldier.Army)) {
                    possibleEnemies.AddRange(army.AliveSoldiersOnArena.Where(item => !item.IsInvisible));
                }
            }

            // Excluded soldiers are removed only when the list is non-empty, avoiding the Except
            // copy in the common case.
            if ((lstExcept != null) && (lstExcept.Count > 0)) {
                possibleEnemies = possibleEnemies.Except(lstExcept).ToList();
            }

            // Closer enemies and those on a nearer row get larger weights, so they are picked more
            // often. Returns null when no visible enemy remains.
            return possibleEnemies.Count > 0 ? possibleEnemies.SelectWeightedRandom(enemy => this.GetWeightBasedOnDistance(soldier, enemy), this) : null;
        }

        /// <summary>
        /// Gets a random nearest enemy.
        /// For the one soldier can be several enemies on the same distance.
        /// </summary>
        /// <param name="soldier">Soldier.</param>
        /// <returns>A nearest enemy soldier.</returns>
        public Soldier GetRandomNearestEnemy(Soldier soldier) {
            AssertUtils.NotNull(soldier, "soldier");
            if (!IsSolderInArmy(soldier)) {
                throw new InvalidOperationException("Soldier does not belong to any army. Please, add soldier to the army.");
            }

            // Collects the nearest enemies of each hostile army first, then narrows again across
            // all armies to the overall nearest set.
            var enemies = new List<Soldier>();
            foreach (var army in Armies) {
                if (!army.Equals(soldier.Army)) {
                    enemies.AddRange(GetNearestSoldiers(army.AliveSoldiersOnArena.Where(item => !item.IsInvisible), soldier.Position));
                }
            }

            Soldier enemy = null;
            if (enemies.Count > 0) {
                var withTheClosestDistance = GetNearestSoldiers(enemies, soldier.Position);
                // Among equally near enemies, prefers those with the smallest row difference and
                // picks one of them at random.
                enemy = this.GetRandomSoldierWithTheClosestDepth(soldier, withTheClosestDistance);
            }

            return enemy;
        }

        /// <summary>
        /// Gets all the alive soldiers on the arena.
        /// </summary>
        /// <returns>List of alive soldiers.</returns>
        public IEnumerable<Soldier> GetAliveSoldiers() {
            var soldiers = new List<Soldier>();
            foreach (var army in Armies) {
                soldiers.AddRange(army.AliveSoldiersOnArena);
            }

            return soldiers;
        }

        /// <summary>
        /// Orders the soldiers by their initiative.
        /// </summary>
        /// <returns>Ordered soldiers by their's initiative.</returns>
        public IEnumerable<Soldier> OrderSoldiersByUpdatedInitiative() {
            var aliveSoldiersOnArena = this.GetAliveSoldiers();
            // GetAliveSoldiers already returns a List, so the cast avoids a copy and the sort
            // works in place on that fresh list.
            var updatedSoldiersOnArena = aliveSoldiersOnArena as List<Soldier> ?? aliveSoldiersOnArena.ToList();

            foreach (var soldier in updatedSoldiersOnArena) {
                // Initiative is recomputed before sorting, so the order can change each round.
                soldier.UpdateInitiative();
            }

            // Negated comparison sorts by descending initiative, highest acts first. List.Sort is
            // not stable, so equal initiatives have no fixed order.
            updatedSoldiersOnArena.Sort((soldier1, soldier2) => - soldier1.Initiative.CompareTo(soldier2.Initiative));

            return updatedSoldiersOnArena;
        }

        /// <summary>
        /// Gets array of free alongside positions.
        /// </summary>
        /// <param name="targetPosition">Position to find free alongside cells.</param>
        /// <returns>List of free free alongside positions.</returns>
        public IList<Position> GetFreeAlongsidePositions(Position targetPosition) {
            // Throws for a target position outside the grid; neighbours outside the grid are
            // skipped silently.
            AssertUtils.IsValidArg(IsPositionValid(targetPosition), "targetPosition");
            int radius = 1;
            var positions = new List<Position>();
            for (int x = -radius; x <= radius; x++) {
                for (int y = -radius; y <= radius; y++) {
                    var position = targetPosition + new Position(x, y);
                    if (position != targetPosition && IsPositionValid(position)) {
                        var target = GetSoldierAtPosition(position);
                        if (target == null) {
                            positions.Add(position);
                        }
                    }
                }
            }

            return positions;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Returns every soldier sharing the minimal distance, so ties are kept. Empty input yields
        /// an empty list.
        /// </summary>
        private static IEnumerable<Soldier> GetNearestSoldiers(IEnumerable<Soldier> soldiers, Position position) {
            AssertUtils.NotNull(soldiers, "soldiers");

            var nearestDistance = int.MaxValue;
            var nearestSoldiers = new List<Soldier>();
            foreach (var target in soldiers) {
                var distance = position.GetDistanceTo(target.Position);
                if (distance < nearestDistance) {
                    nearestDistance = distance;
                    nearestSoldiers.Clear();
                    nearestSoldiers.Add(target);
                } else if (distance == nearestDistance) {
                    nearestSoldiers.Add(target);
                }
            }

            return nearestSoldiers;
        }

        private bool IsSolderInArmy(Soldier soldier) {
            Army army;
            // Membership needs the soldier's army to be the one registered for its camp and to
            // contain the soldier, so an army object of the same camp not added here fails.
            return (soldier.Army != null) && this.armies.TryGetValue(soldier.Army.Camp, out army) && (army != null) && army.Contains(soldier);
        }

        private Soldier GetRandomSoldierWithTheClosestDepth(Soldier soldier, IEnumerable<Soldier> soldiersOnTheSameDistance) {
            var soldiers = new List<Soldier>();
            // Holds the smallest row difference found so far, not a weight; it starts at
            // int.MaxValue so the first target always sets it.
            int bestWeightMatch = int.MaxValue;
            foreach (var target in soldiersOnTheSameDistance) {
                var distance = Math.Abs(target.Position.Y - soldier.Position.Y);
                if (distance < bestWeightMatch) {
                    bestWeightMatch = distance;
                    soldiers.Clear();
                    soldiers.Add(target);
                } else if (distance == bestWeightMatch) {
                    soldiers.Add(target);
                }
            }

            return soldiers.SelectRandom(this);
        }

        /// <summary>
        /// Weight is e raised to invertedDistance^exp, times invertedDepthDistance. Example on a 10
        /// by 6 arena: distance 1 gives invertedDistance 9 and exp 1.281; with row difference 0 the
        /// factor is 6. Distance 3 gives 7^1.2, about 10.3, so the weight is about e^10.3 * 6,
        /// roughly 180000.
        /// </summary>
        private int GetWeightBasedOnDistance(Soldier soldier1, Soldier soldier2) {
            var distance = GetDistanceBetweenTroopers(soldier1, soldier2);
            // When distance equals the larger side, this is 0, e^0 is 1, and the weight depends
            // only on the row difference.
            var invertedDistance = Math.Max(Width, Depth) - distance;
            var depthDistance = Math.Abs(soldier1.Position.Y - soldier2.Position.Y);
            var invertedDepthDistance = Depth - depthDistance;
            // Only the closest possible distance, one cell, gets the steeper exponent, which
            // strongly favours adjacent enemies.
            var exp = invertedDistance == Math.Max(Width, Depth) - 1 ? 1.281 : 1.2;
            // Grows very fast with invertedDistance; large arenas can push the double beyond the
            // int range before the cast.
            var calculatedWeight = (int)Math.Round(Math.Exp(Math.Pow(invertedDistance, exp)) * invertedDepthDistance);
            return calculatedWeight;
        }

        private static int GetDistanceBetweenTroopers(Soldier soldier1, Soldier soldier2) {
            return soldier1.Position.GetDistanceTo(soldier2.Position);
        }
        #endregion

        #region Explicit Random Interface

        /// <summary>
        /// The arena forwards its random calls to the injected service, so it can be passed
        /// wherever an IRandomService is expected while keeping the same seed.
        /// </summary>
        int IRandomService.Seed {
            get { return this.randomService.Seed; }
        }

        int IRandomService.Range(int minValue, int maxValue) {
            return this.randomService.Range(minValue, maxValue);
        }

        double IRandomService.Range(double minValue, double maxValue) {
            return this.randomService.Range(minValue, maxValue);
        }

        bool IRandomService.CheckChance(double chance) {
            return this.randomService.CheckChance(chance);
        }

        bool IRandomService.CheckChanceInPercents(int chance) {
            return this.randomService.CheckChanceInPercents(chance);
        }
        #endregion
    }
}
