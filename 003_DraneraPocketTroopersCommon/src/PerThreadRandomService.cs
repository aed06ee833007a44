using System;
using System.Threading;

namespace Dranera.PocketTroopers.Common
{
	/// <summary>
	/// An implementation of <see cref="IRandomService"/> interface that creates an instance of IRandomService for each thread separetely.
	/// </summary>
	public sealed class PerThreadRandomService : IRandomService
	{
		/// <summary>
		/// ThreadStatic gives each thread its own instance, so the non-thread-safe generators are
		/// never shared.
		/// </summary>
		[ThreadStatic]
		private static IRandomService randomImpl;

		/// <summary>
		/// Starting from a random value keeps seeds from repeating across process runs.
		/// </summary>
		private static int seedCounter = Guid.NewGuid().GetHashCode();

		/// <summary>
		/// Gets a seed value used to create a number sequence for RandomService.
		/// </summary>
		public int Seed
		{
			get { return Instance.Seed; }
		}

		/// <summary>
		/// Gets a number from a specified diapason.
		/// </summary>
		/// <param name="minValue">Minimum value of the diapason.</param>
		/// <param name="maxValue">Maximum value of the diapason (excluded).</param>
		public int Range(int minValue, int maxValue)
		{
			return Instance.Range(minValue, maxValue);
		}

		/// <summary>
		/// Gets a number from a specified diapason.
		/// </summary>
		/// <param name="minValue">Minimum value of the diapason.</param>
		/// <param name="maxValue">Maximum value of the diapason (excluded).</param>
		public double Range(double minValue, double maxValue)
		{
			return Instance.Range(minValue, maxValue);
		}

		/// <summary>
		/// Checks whether the event should happen or not.
		/// </summary>
		/// <param name="chance">Chance for event in range [0, 1].</param>
		/// <returns>True if the event should happen and false otherwise.</returns>
		public bool CheckChance(double chance)
		{
			return Instance.CheckChance(chance);
		}

		/// <summary>
		/// Checks whether the event should happen or not.
		/// </summary>
		/// <param name="chance">Chance for event (%).</param>
		/// <returns>True if the event should happen and false otherwise.</returns>
		public bool CheckChanceInPercents(int chance)
		{
			return Instance.CheckChanceInPercents(chance);
		}

		private static IRandomService Instance
		{
			get
			{
				if (randomImpl == null)
				{
					// Interlocked.Increment gives every thread a distinct seed, even when threads
					// start at the same moment.
					randomImpl = new DefaultRandomService(Interlocked.Increment(ref seedCounter));
				}

				return randomImpl;
			}
		}
	}
}
