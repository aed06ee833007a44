/*
 * Wraps one System.Random behind IRandomService and forwards each call to the RandomExtensions
 * methods. The seed comes from the caller or from Environment.TickCount and can be read back, so a
 * run can be repeated.
 */
using System;

namespace Dranera.PocketTroopers.Common
{
    public sealed class DefaultRandomService : IRandomService
    {
        /// <summary>
        /// Kept so Seed can report the value the generator was built from. Two services built with
        /// the same seed produce the same sequence of results.
        /// </summary>
        private readonly int seed;
        private readonly Random random;

        public DefaultRandomService()
            : this(Environment.TickCount)
        {
        }

        public DefaultRandomService(int seed)
        {
            this.seed = seed;
            random = new Random(seed);
        }

        public int Seed
        {
            get
            {
                return seed;
            }
        }

        public int Range(int minValue, int maxValue)
        {
            return random.Range(minValue, maxValue);
        }

        public double Range(double minValue, double maxValue)
        {
            return random.Range(minValue, maxValue);
        }

        public bool CheckChance(double chance)
        {
            return random.CheckChance(chance);
        }

        public bool CheckChanceInPercents(int chance)
        {
            return random.CheckChanceInPercents(chance);
        }
    }
}
