/*
 * Keeps a fixed Width by Depth board of soldiers along with each soldier's own record of where it
 * stands. Placing, moving and removing update the cell array and the soldier's position together.
 * A soldier that occupies a cell therefore has that cell as its Position, and a soldier off the
 * board has none. Out-of-range positions are rejected through AssertUtils before any cell is
 * touched.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.GameMechanics
{
	internal class Grid
	{
		[SuppressMessage("Microsoft.Performance", "CA1814:PreferJaggedArraysOverMultidimensional", MessageId = "Member")]
		private readonly Soldier[,] cells;

		private Soldier this[Position position]
		{
			get { return cells[position.X, position.Y]; }
			set { cells[position.X, position.Y] = value; }
		}

		public int Width { get; private set; }

		public int Depth { get; private set; }

		public Grid(int width, int depth)
		{
			Width = width;
			Depth = depth;
			cells = new Soldier[width, depth];
		}

		public bool IsEmpty(Position position)
		{
			AssertUtils.IsValidArg(IsPositionValid(position), "position");

			bool empty = this[position] == null;

			return empty;
		}

		public void PutSoldierAtPosition(Soldier soldier, Position position)
		{
			AssertUtils.IsValidArg(IsPositionValid(position), "position");

			// Three checks run in order: the soldier must have no position yet, must not already
			// sit in any cell, and the target cell must be free.
			if (soldier.HasPosition)
			{
				throw new InvalidOperationException("Can't put soldier on the grid. Solder already has position.");
			}

			if (IsSoldierOnGrid(soldier))
			{
				throw new InvalidOperationException("Can't put soldier on the grid. Solder is already on the grid.");
			}

			if (!IsEmpty(position))
			{
				throw new InvalidOperationException("Can't put soldier on the grid. Position is not empty.");
			}

			this[position] = soldier;
			soldier.SetPosition(position);
		}

		public void MoveSoldier(Soldier soldier, Position position)
		{
			AssertUtils.IsValidArg(IsPositionValid(position), "position");

			if (!soldier.HasPosition)
			{
				throw new InvalidOperationException("Can't move soldier. Soldier has no position on the grid.");
			}

			if (IsEmpty(soldier.Position))
			{
				throw new InvalidOperationException("Can't move soldier. Soldier's position is empty.");
			}

			if (!IsEmpty(position))
			{
				throw new InvalidOperationException("Can't move soldier. Target position is not empty.");
			}

			// The old cell is cleared and the new one filled before the soldier's own position is
			// updated to match.
			this[soldier.Position] = null;
			this[position] = soldier;
			soldier.SetPosition(position);
		}

		public void RemoveSoldier(Soldier soldier)
		{
			if (!soldier.HasPosition)
			{
				throw new InvalidOperationException("Can't remove soldier. Solder has no position on the grid.");
			}

			if (IsEmpty(soldier.Position))
			{
				throw new InvalidOperationException("Can't remove soldier. Soldier's position is empty.");
			}

			this[soldier.Position] = null;
			soldier.ResetPosition();
		}

		public Soldier GetSoldierAtPosition(Position position)
		{
			AssertUtils.IsValidArg(IsPositionValid(position), "position");
			return this[position];
		}

		public bool IsPositionValid(Position position)
		{
			// Bounds are half-open: with Width 3 and Depth 2, (2, 1) is valid while (3, 0) and (0,
			// 2) are not.
			return (position.X >= 0) &&(position.X < Width) &&
			       (position.Y >= 0) &&(position.Y < Depth);
		}

		private bool IsSoldierOnGrid(Soldier soldier)
		{
			// Scans every cell, so the cost grows with Width times Depth. Each cell, empty ones
			// included, is matched with Soldier.Equals.
			for (int x = 0; x < Width; x++)
			{
				for (int y = 0; y < Depth; y++)
				{
					if (soldier.Equals(cells[x, y]))
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
