// Stand-in for Unity's Time: frame clock advanced by EngineLoop.RunFrame.
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }

		internal static void Advance(float dt)
		{
			deltaTime = dt;
			time += deltaTime;
			// Here it counts frame steps; Unity's follows the real clock.
			realtimeSinceStartup += dt;
			frameCount++;
		}

		internal static void Reset()
		{
			time = deltaTime = realtimeSinceStartup = 0f;
			frameCount = 0;
		}
	}
}
