// Stand-in for UnityEngine.Random (seedable; int Range excludes max, float Range includes it).
namespace UnityEngine
{
	public static class Random
	{
		private static System.Random rng = new System.Random();

		public static void InitState(int seed) { rng = new System.Random(seed); }

		public static float value { get { return (float)rng.NextDouble(); } }

		public static int Range(int min, int max)
		{
			if (min >= max) return min;
			return rng.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)rng.NextDouble() * (max - min);
		}
	}
}
