// Stand-in for Unity's Application, Screen and Handheld: the player's settings, set by the
// example or the tests; OpenURL and Quit are recorded.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor, WebGLPlayer }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
		Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian,
		Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish,
		Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		public static RuntimePlatform platform { get; set; }
		public static bool isEditor { get; set; }
		public static bool isPlaying { get { return true; } }
		public static string version { get; set; }
		public static SystemLanguage systemLanguage { get; set; }
		public static NetworkReachability internetReachability { get; set; }
		public static int targetFrameRate { get; set; }
		public static string persistentDataPath { get; set; }

		// The last URL given to OpenURL, and whether Quit was called.
		public static string lastOpenedUrl { get; private set; }
		public static bool quitRequested { get; private set; }

		static Application() { Reset(); }

		public static void OpenURL(string url) { lastOpenedUrl = url; }

		// Quitting sends OnApplicationQuit; the example's loop ends on quitRequested.
		public static void Quit()
		{
			quitRequested = true;
			EngineLoop.SendApplicationQuit();
		}

		internal static void RaiseLog(string condition, string stackTrace, LogType type)
		{
			if (logMessageReceived != null) logMessageReceived(condition, stackTrace, type);
		}

		internal static void Reset()
		{
			platform = RuntimePlatform.Android;
			isEditor = false;
			version = "1.0";
			systemLanguage = SystemLanguage.English;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			targetFrameRate = -1;
			persistentDataPath = Environment.GetEnvironmentVariable("PERSISTENT_DATA_DIR") ?? Path.Combine(Path.GetTempPath(), "game-persistent");
			lastOpenedUrl = null;
			quitRequested = false;
		}
	}

	public static class Screen
	{
		public static int width { get; set; }
		public static int height { get; set; }
		public static float dpi { get; set; }

		static Screen() { Reset(); }

		internal static void Reset()
		{
			width = 1280;
			height = 720;
			dpi = 320f;
		}
	}

	public static class Handheld
	{
		// How many times Vibrate was called.
		public static int vibrateCount;

		public static void Vibrate() { vibrateCount++; }
	}
}
