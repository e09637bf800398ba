// Stand-in for UnityEngine.Random (not the Unity engine's type): draws from a seedable System.Random.
namespace UnityEngine
{
    /// <summary>The engine's global random source; InitState makes the draws repeatable.</summary>
    public static class Random
    {
        static System.Random rng = new System.Random();

        /// <summary>Restarts the sequence from seed.</summary>
        public static void InitState(int seed) { rng = new System.Random(seed); }

        /// <summary>A float in [0, 1], both ends included.</summary>
        public static float value { get { return (float)(rng.Next(0x1000001) / (double)0x1000000); } }

        /// <summary>An int in [min, max), max excluded; min when they are equal; in (max, min] when max is below min.</summary>
        public static int Range(int min, int max)
        {
            if (min < max) return min + rng.Next(max - min);
            return min == max ? min : min - rng.Next(min - max);
        }

        /// <summary>A float in [min, max], both ends included.</summary>
        public static float Range(float min, float max) { return min + (max - min) * value; }
    }
}
