// Stand-in for UnityEngine.Random (Unity engine): random numbers, int range with exclusive max, float range inclusive.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random s_random = new System.Random();

        // max is exclusive; min is returned when max equals min, and (max, min] is drawn when max < min.
        public static int Range(int min, int max)
        {
            if (max > min)
            {
                return (int)(min + s_random.NextInt64((long)max - min));
            }
            if (max < min)
            {
                return (int)(min - s_random.NextInt64((long)min - max));
            }
            return min;
        }

        // Both ends inclusive.
        public static float Range(float min, float max)
        {
            float t = s_random.Next(0, (1 << 24) + 1) / (float)(1 << 24);
            return min + (max - min) * t;
        }
    }
}
