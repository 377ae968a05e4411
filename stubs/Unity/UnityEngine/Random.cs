// Stand-in for Unity's Random: seeded pseudo-random numbers.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random s_Random = new System.Random();

		public static void InitState(int seed) { s_Random = new System.Random(seed); }

		public static float value { get { return (float)s_Random.NextDouble(); } }

		// min inclusive, max inclusive.
		public static float Range(float min, float max) { return min + (float)s_Random.NextDouble() * (max - min); }

		// min inclusive, max exclusive (min when max <= min).
		public static int Range(int min, int max) { return max <= min ? min : s_Random.Next(min, max); }
	}
}
