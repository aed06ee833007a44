// Stand-in for the Unity engine: Random, random numbers.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random Source = new System.Random();

        /// <summary>
        /// An int from min to max - 1 (min when max is not above it).
        /// </summary>
        public static int Range(int min, int max)
        {
            return max > min ? Source.Next(min, max) : min;
        }

        /// <summary>
        /// A float from min to max.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (float)Source.NextDouble() * (max - min);
        }
    }
}
