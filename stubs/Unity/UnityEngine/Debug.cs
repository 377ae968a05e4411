// Stand-in for Unity's Debug: log messages go to the console (warnings and errors to stderr) and to
// Application.logMessageReceived.
using System;

namespace UnityEngine
{
	public enum LogType { Error, Assert, Warning, Log, Exception }

	// Stand-in for Unity's logger switch (Debug.unityLogger).
	public class Logger
	{
		public bool logEnabled = true;
		public LogType filterLogType = LogType.Log;
	}

	public static class Debug
	{
		public static readonly Logger unityLogger = new Logger();

		public static bool isDebugBuild { get; set; }

		public static void Log(object message) { Write(LogType.Log, message); }
		public static void Log(object message, Object context) { Write(LogType.Log, message); }
		public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args)); }
		public static void LogWarning(object message) { Write(LogType.Warning, message); }
		public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
		public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args)); }
		public static void LogError(object message) { Write(LogType.Error, message); }
		public static void LogError(object message, Object context) { Write(LogType.Error, message); }
		public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }
		public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
		public static void LogException(Exception exception, Object context) { Write(LogType.Exception, exception); }

		static void Write(LogType type, object message)
		{
			var text = message == null ? "Null" : message.ToString();
			Application.RaiseLog(text, type == LogType.Log || type == LogType.Warning ? "" : Environment.StackTrace, type);
			// filterLogType lets through the types up to it in severity order (Error, Assert, Warning, Log).
			if (!unityLogger.logEnabled || (type != LogType.Exception && type > unityLogger.filterLogType)) return;
			if (type == LogType.Log) Console.Out.WriteLine(text);
			else Console.Error.WriteLine(type + ": " + text);
		}
	}
}
