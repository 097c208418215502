// Stand-in for Unity (stubs/UnityEngine): random numbers from a seedable System.Random.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random random = new System.Random();

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        /// <summary>
        /// max is excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max > min ? random.Next(min, max) : min;
        }

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }
    }
}
