// Stand-in for Unity's Application, Screen and Handheld: the player's settings, set by the
// example or the tests; Vibrate does nothing.

namespace UnityEngine
{
	public static class Application
	{
		public static int targetFrameRate { get; set; }

		static Application() { Reset(); }

		public static void OpenURL(string url) { }

		internal static void Reset()
		{
			targetFrameRate = -1;
		}
	}

	public static class Screen
	{
		public static int width { get; set; }
		public static int height { get; set; }

		static Screen() { Reset(); }

		internal static void Reset()
		{
			width = 1280;
			height = 720;
		}
	}

	public static class Handheld
	{
		public static void Vibrate() { }
	}
}
