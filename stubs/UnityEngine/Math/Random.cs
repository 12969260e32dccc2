// Stand-in for UnityEngine.Random (engine maths), written from the game's calls: one shared
// generator that InitState reseeds.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random s_Generator = new System.Random();

        public static void InitState(int seed)
        {
            s_Generator = new System.Random(seed);
        }

        // A number in [0, 1], both ends included.
        public static float value
        {
            get { return (float)NextUnit(); }
        }

        // min included, max excluded; min when they are equal.
        public static int Range(int min, int max)
        {
            if (min < max)
            {
                return s_Generator.Next(min, max);
            }
            if (min == max)
            {
                return min;
            }
            // Reversed bounds: min included, max excluded, counting down.
            return (int)(min - s_Generator.NextInt64(0, (long)min - max));
        }

        // Both ends included.
        public static float Range(float min, float max)
        {
            return (float)(min + ((double)max - min) * NextUnit());
        }

        private static double NextUnit()
        {
            return s_Generator.Next(0, int.MaxValue) / (double)(int.MaxValue - 1);
        }
    }
}
