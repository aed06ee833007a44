/*
 * Maps integer grid offsets to one of eight Direction values and back. GetDirection picks the
 * single closest direction, and GetPriorityDirections ranks all eight by how far the offset
 * projects onto each. GetXProjection and GetYProjection give the unit step of a direction. Both
 * ranking methods measure the diagonal axes by rotating the offset 45 degrees, with Cos45 as the
 * shared scale.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Dranera.PocketTroopers.Common
{
    public static class Directions
    {
        /// <summary>
        /// Scale for projecting (x, y) onto a diagonal axis. The dot product with the unit vector
        /// (cos45, cos45) is Cos45 * (x + y), and with (cos45, -cos45) it is Cos45 * (x - y).
        /// </summary>
        private static readonly double Cos45 = Math.Cos(Math.PI / 4);

        /// <summary>
        /// Wrapped read-only so callers of All cannot change the shared list. Its Count of eight
        /// also sizes the arrays in GetPriorityDirections.
        /// </summary>
        private static readonly IList<Direction> AllDirections = new ReadOnlyCollection<Direction>(
            new[] 
            { 
                Direction.Forward, 
                Direction.Backward, 
                Direction.Up, 
                Direction.Down, 
                Direction.ForwardUp, 
                Direction.ForwardDown, 
                Direction.BackwardUp, 
                Direction.BackwardDown 
            });

        public static IEnumerable<Direction> All
        {
            get { return AllDirections; }
        }

        /// <summary>
        /// Scores every direction by the projection of (x, y) onto it and returns all eight from
        /// best to worst. Example (2, 1): zDiff ≈ 2.12 and wDiff ≈ 0.71, so the order is ForwardUp
        /// 2.12, Forward 2, Up 1, ForwardDown 0.71, BackwardUp -0.71, Down -1, Backward -2,
        /// BackwardDown -2.12. Unlike GetDirection, a zero offset is not rejected here.
        /// </summary>
        public static Direction[] GetPriorityDirections(int x, int y)
        {
            var zDiff = Cos45 * (x + y);
            var wDiff = Cos45 * (x - y);

            // The slot order does not matter, because Array.Sort reorders the entries through
            // DirectionPriority.CompareTo.
            var priorityStorage = new DirectionPriority[AllDirections.Count];

            priorityStorage[0] = new DirectionPriority(Direction.Forward, x);
            priorityStorage[1] = new DirectionPriority(Direction.Backward, -x);
            priorityStorage[2] = new DirectionPriority(Direction.Up, y);
            priorityStorage[3] = new DirectionPriority(Direction.Down, -y);
            priorityStorage[4] = new DirectionPriority(Direction.ForwardUp, zDiff);
            priorityStorage[5] = new DirectionPriority(Direction.BackwardDown, -zDiff);
            priorityStorage[6] = new DirectionPriority(Direction.ForwardDown, wDiff);
            priorityStorage[7] = new DirectionPriority(Direction.BackwardUp, -wDiff);

            Array.Sort(priorityStorage);

            var result = new Direction[AllDirections.Count];
            for (var i = 0; i < AllDirections.Count; i++)
            {
                result[i] = priorityStorage[i].Direction;
            }

            return result;
        }

        /// <summary>
        /// Returns the direction whose axis the offset lies closest to. It compares the larger
        /// straight component with the larger diagonal projection, then picks by sign. Example (3,
        /// 1): straight max 3 beats diagonals 2.83 and 1.41, giving Forward. Example (2, 2): the
        /// diagonal 2.83 beats 2, giving ForwardUp.
        /// </summary>
        public static Direction GetDirection(int x, int y)
        {
            // A zero offset has no direction, since every comparison below would tie at zero.
            if (x == 0 && y == 0)
            {
                throw new InvalidOperationException("Can't get direction. X and Y coordinates are zeros.");
            }

            double zDiff = Cos45 * (x + y);
            double wDiff = Cos45 * (x - y);

            Direction direction;
            // The strict comparison sends a tie between the straight and diagonal magnitudes to
            // the diagonal branch.
            if (Math.Max(Math.Abs(x), Math.Abs(y)) > Math.Max(Math.Abs(zDiff), Math.Abs(wDiff)))
            {
                if (Math.Abs(x) > Math.Abs(y))
                {
                    direction = x > 0 ? Direction.Forward : Direction.Backward;
                }
                else
                {
                    direction = y > 0 ? Direction.Up : Direction.Down;
                }
            }
            else
            {
                if (Math.Abs(zDiff) > Math.Abs(wDiff))
                {
                    direction = zDiff > 0 ? Direction.ForwardUp : Direction.BackwardDown;
                }
                else
                {
                    direction = wDiff > 0 ? Direction.ForwardDown : Direction.BackwardUp;
                }
            }

            return direction;
        }

        /// <summary>
        /// Gives the x step of a unit move: +1 for the three Forward directions, -1 for the three
        /// Backward ones, 0 for Up and Down. Any other enum value throws.
        /// </summary>
        public static int GetXProjection(Direction direction)
        {
            switch (direction)
            {
                case Direction.Forward:
                case Direction.ForwardUp:
                case Direction.ForwardDown:
                    return 1;
                case Direction.Up:
                case Direction.Down:
                    return 0;
                case Direction.Backward:
                case Direction.BackwardUp:
                case Direction.BackwardDown:
                    return -1;
                default:
                    throw new NotSupportedException("Provided direction type is not supported.");
            }
        }

        /// <summary>
        /// Gives the y step of a unit move: +1 for the three Up directions, -1 for the three Down
        /// ones, 0 for Forward and Backward. Any other enum value throws.
        /// </summary>
        public static int GetYProjection(Direction direction)
        {
            switch (direction)
            {
                case Direction.Up:
                case Direction.ForwardUp:
                case Direction.BackwardUp:
                    return 1;
                case Direction.Forward:
                case Direction.Backward:
                    return 0;
                case Direction.Down:
                case Direction.ForwardDown:
                case Direction.BackwardDown:
                    return -1;
                default:
                    throw new NotSupportedException("Provided direction type is not supported.");
            }
        }

        /// <summary>
        /// Pairs a direction with its projection score so Array.Sort can order them. CompareTo
        /// negates the double comparison, so higher scores sort first.
        /// </summary>
        private struct DirectionPriority : IComparable<DirectionPriority>
        {
            private readonly Direction direction;
            private readonly double priority;

            public DirectionPriority(Direction direction, double priority)
            {
                this.direction = direction;
                this.priority = priority;
            }

            public Direction Direction
            {
                get
                {
                    return this.direction;
                }
            }

            public int CompareTo(DirectionPriority directionPriority)
            {
                // Descending sorting order.
                return -this.priority.CompareTo(directionPriority.priority);
            }
        }
    }
}
