// Stand-in for Unity's Random: pseudo-random numbers.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random s_Random = new System.Random();

		// min inclusive, max inclusive.
		public static float Range(float min, float max) { return min + (float)s_Random.NextDouble() * (max - min); }
	}
}
