/*
 * Immutable grid coordinate with value equality, vector + and -, and moves. Distance uses the
 * Chebyshev measure, where a diagonal step counts as one, matching the eight directions.
 * GetDirectionTo and GetPriorityDirectionsTo turn the offset to a target into Directions lookups,
 * and Move steps along a direction's x and y projections.
 */
using System;

using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.Common
{
    public class Position : IEquatable<Position>
    {
        public Position(int x, int y)
        {
            X = x;
            Y = y;
        }

        private Position()
        {
        }

        public int X { get; private set; }

        public int Y { get; private set; }
        
        public static bool operator ==(Position p1, Position p2)
        {
            return Equals(p1, p2);
        }

        public static bool operator !=(Position p1, Position p2)
        {
            return !(p1 == p2);
        }

        public static Position operator -(Position p1, Position p2)
        {
            return new Position(p1.X - p2.X, p1.Y - p2.Y);
        }

        public static Position operator +(Position p1, Position p2)
        {
            return new Position(p1.X + p2.X, p1.Y + p2.Y);
        }

        /// <summary>
        /// True for the same cell or any of its eight neighbours: (2, 3) is alongside (3, 4) but
        /// not (4, 3).
        /// </summary>
        public bool IsAlongside(Position position)
        {
            var diff = this - position;
            return Math.Abs(diff.X) <= 1 && Math.Abs(diff.Y) <= 1;
        }

        /// <summary>
        /// Chebyshev distance: from (0, 0) to (3, -5) it is max(3, 5) = 5.
        /// </summary>
        public int GetDistanceTo(Position targetPosition)
        {
            var diff = this - targetPosition;
            return Math.Max(Math.Abs(diff.X), Math.Abs(diff.Y));
        }

        public Direction GetDirectionTo(Position targetPosition)
        {
            // Equal positions give a zero offset, which GetDirection cannot map.
            if (targetPosition == this)
            {
                throw new InvalidOperationException("Can't get direction. Positions are the same.");
            }

            // The offset runs from this position to the target: from (3, 2) to (5, 2) it is (2,
            // 0), which gives Forward.
            int xDiff = targetPosition.X - X;
            int yDiff = targetPosition.Y - Y;

            return Directions.GetDirection(xDiff, yDiff);
        }

        /// <summary>
        /// Ranks all eight directions toward the target, best first, from the same offset as
        /// GetDirectionTo.
        /// </summary>
        public Direction[] GetPriorityDirectionsTo(Position targetPosition)
        {
            if (targetPosition == this)
            {
                throw new InvalidOperationException("Can't get direction. Positions are the same.");
            }

            int xDiff = targetPosition.X - X;
            int yDiff = targetPosition.Y - Y;

            return Directions.GetPriorityDirections(xDiff, yDiff);
        }

        public Position Move(Direction direction)
        {
            return new Position(X + Directions.GetXProjection(direction), Y + Directions.GetYProjection(direction));
        }

        /// <summary>
        /// Scales the unit step by distance: (1, 1) moved ForwardDown by 3 gives (4, -2).
        /// </summary>
        public Position Move(Direction direction, int distance)
        {
            return new Position(X + (distance * Directions.GetXProjection(direction)), Y + (distance * Directions.GetYProjection(direction)));
        }
        
        public override bool Equals(object obj)
        {
            return Equals(this, obj as Position);
        }

        public override int GetHashCode()
        {
            // Combines the same two coordinates Equals compares, so equal positions hash alike.
            return X.GetHashCode() ^ Y.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("({0}, {1})", X, Y);
        }

        bool IEquatable<Position>.Equals(Position other)
        {
            return Equals(this, other);
        }
        
        private static bool Equals(Position p1, Position p2)
        {
            if (ReferenceEquals(p1, p2))
            {
                return true;
            }

            if (ReferenceEquals(p1, null))
            {
                return ReferenceEquals(p2, null);
            }

            if (ReferenceEquals(p2, null))
            {
                return false;
            }

            return p1.X == p2.X && p1.Y == p2.Y;
        }
    }
}
