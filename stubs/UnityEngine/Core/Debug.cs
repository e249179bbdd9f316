// Stands in for UnityEngine.Debug.
using System;

namespace UnityEngine
{
	/// <summary>Writes log lines to standard output.</summary>
	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message?.ToString() ?? "Null");

		public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));

		/// <summary>
		/// Unity tags warnings by log type; this stub prefixes text.
		/// </summary>
		public static void LogWarning(object message) => Log("Warning: " + message);

		public static void LogError(object message) => Log("Error: " + message);

		public static void LogException(Exception exception) => Log("Exception: " + exception);
	}
}
