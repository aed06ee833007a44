/*
 * Moves a soldier toward its target. IsAvailable decides whether the move is allowed. Execute then
 * works out how many cells the soldier may step, walks it cell by cell toward the target's
 * position, and logs the final position. The walk is planned in full first and applied with a
 * single arena move at the end.
 */
using System;
using System.Linq;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;

namespace Dranera.PocketTroopers.GameMechanics.Actions
{
    public class MoveAction : SoldierAction
    {
        private readonly MoveActionConfig config;

        public MoveAction(Soldier soldier, MoveActionConfig config)
            : base(soldier, config)
        {
            this.config = config;
        }

        protected override ActionLog CreateActionLog()
        {
            var logRecord = base.CreateActionLog();

            return logRecord;
        }

        #region Overrides of ActionBase

        public override ActionLog Execute()
        {
            var result = base.Execute();

            int numberOfSteps;

            if (Soldier.CurrentWeapon != null)
            {
                // A carried weapon's weight cuts the step count but never below one: with
                // CellsToMove 4, weight 1 gives 3 steps, and weight 6 gives max(-2, 1) = 1.
                numberOfSteps = Math.Max(config.CellsToMove - Soldier.CurrentWeapon.Weight, 1);
            }
            else
            {
                numberOfSteps = config.CellsToMove;
            }

            MoveSoldierTo(Soldier.Target.Position, numberOfSteps);

            // The result records where the soldier ended up, which may be short of the planned
            // steps if the path was blocked.
            result.Parameters.SetParameter(LogKey.Position, Soldier.Position);

            return result;
        }

        public override AvailabilityResult IsAvailable()
        {
            if (!Soldier.CanMove())
            {
                return AvailabilityResult.Error("Can't execute move action. Soldier is dead or immovable, or all cells are busy.");
            }
            if (Soldier.Target == null)
            {
                return AvailabilityResult.Error("Can't execute move action. Target was not specified.");
            }

            var distanceToTarget = Soldier.GetDistanceToTarget();
            // An armed soldier whose weapon's minimum range is at least the distance to the target
            // is refused a move.
            if (Soldier.CurrentWeapon != null && Soldier.CurrentWeapon.MinAttackRange >= distanceToTarget)
            {
                return AvailabilityResult.Error("Can't execute move action. Soldier's weapon min range is greater than or equal distance to target.");
            }
            // An unarmed soldier already next to its target cannot move.
            if (Soldier.CurrentWeapon == null && Soldier.IsSoldierAlongside(Soldier.Target))
            {
                return AvailabilityResult.Error("Can't execute move action. Soldier is alongside with target.");
            }

            return AvailabilityResult.Ok;
        }

        #endregion

        private void MoveSoldierTo(Dranera.PocketTroopers.Common.Position targetPosition, int numberOfSteps)
        {
            // Already on the target cell means no steps and no arena call.
            if (Soldier.Position == targetPosition)
            {
                return;
            }

            var newPosition = Soldier.Position;
            var arena = Soldier.Arena;

            // Step towards the target
            for (var i = 0; i < numberOfSteps; i++)
            {
                // Each step tries the directions in priority order and takes the first cell that
                // is inside the arena and empty.
                var priorityDirections = newPosition.GetPriorityDirectionsTo(targetPosition);

                var stepFound = false;
                foreach (var direction in priorityDirections)
                {
                    var positionToGo = newPosition.Move(direction);
                    if (arena.IsPositionValid(positionToGo) && arena.IsPositionEmpty(positionToGo))
                    {
                        newPosition = positionToGo;
                        stepFound = true;
                        break;
                    }
                }

                if (!stepFound)
                {
                    // A blocked first step throws, but a block after some progress just stops
                    // there and keeps the cells already gained.
                    if (i != 0)
                    {
                        break;
                    }

                    throw new InvalidOperationException("Can't find valid position to move.");
                }

                // Walking stops once the soldier is next to the target, even if steps remain, so
                // it never tries to enter the target's own cell.
                if (newPosition.IsAlongside(targetPosition))
                {
                    break;
                }
            }
            
            // Only the final cell is passed to the arena; the cells in between are checked but
            // never occupied.
            arena.MoveSoldier(Soldier, newPosition);
        }
    }
}
