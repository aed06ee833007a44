using System;

namespace Dranera.PocketTroopers.Common
{
    public static class RandomExtensions
    {
        public static int Range(this Random random, int minValue, int maxValue)
        {
            // The upper bound is exclusive, as with Random.Next: Range(0, 100) returns 0 to 99.
            return random.Next(minValue, maxValue);
        }

        public static double Range(this Random random, double minValue, double maxValue)
        {
            var t = random.NextDouble();
            // Scales NextDouble from [0, 1) onto [min, max): Range(2.0, 4.0) with t = 0.25 gives
            // 2.5.
            return minValue + (t * (maxValue - minValue));
        }

        public static bool CheckChance(this Random random, double chance)
        {
            // The draw is in [0, 1), so a chance of 0 never succeeds and a chance of 1 always
            // does.
            return chance > random.Range(0d, 1d);
        }

        public static bool CheckChanceInPercents(this Random random, int chance)
        {
            // Percent roll: chance 30 succeeds on draws 0 to 29, which is 30 of the 100 values. A
            // chance of 0 never succeeds and 100 always does.
            return chance > random.Range(0, 100);
        }
    }
}
