// Stand-in for Unity's Debug: log messages go to the console (warnings and errors to stderr).
using System;

namespace UnityEngine
{
	public enum LogType { Error, Warning, Log }

	public static class Debug
	{
		public static bool isDebugBuild { get; set; }

		public static void Log(object message) { Write(LogType.Log, message); }
		public static void LogWarning(object message) { Write(LogType.Warning, message); }
		public static void LogError(object message) { Write(LogType.Error, message); }

		static void Write(LogType type, object message)
		{
			var text = message == null ? "Null" : message.ToString();
			if (type == LogType.Log) Console.Out.WriteLine(text);
			else Console.Error.WriteLine(type + ": " + text);
		}
	}
}
