// Stand-in for Unity's Debug: log messages go to the console (warnings and errors to stderr).
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static bool isDebugBuild { get { return false; } }

		public static void Log(object message) { Write(null, message); }
		public static void LogWarning(object message) { Write("Warning", message); }
		public static void LogError(object message) { Write("Error", message); }

		// kind is null for a plain message.
		static void Write(string kind, object message)
		{
			var text = message == null ? "Null" : message.ToString();
			if (kind == null) Console.Out.WriteLine(text);
			else Console.Error.WriteLine(kind + ": " + text);
		}
	}
}
