// Stand-in for UnityEngine.Debug: one line a message on standard output.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		private static readonly object gate = new object();

		private static void Write(string prefix, object message)
		{
			lock (gate) { Console.Out.WriteLine(prefix + (message == null ? "Null" : message.ToString())); }
		}

		public static void Log(object message) { Write("", message); }
		public static void Log(object message, Object context) { Write("", message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogWarning(object message, Object context) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }
		public static void LogError(object message, Object context) { Write("Error: ", message); }
		public static void LogException(Exception exception) { Write("Error: ", exception); }
		public static void LogFormat(string format, params object[] args) { Write("", string.Format(format, args)); }
		public static void LogWarningFormat(string format, params object[] args) { Write("Warning: ", string.Format(format, args)); }
		public static void LogErrorFormat(string format, params object[] args) { Write("Error: ", string.Format(format, args)); }
		/// <summary>
		/// These run in every build here. Unity's Debug.Assert is marked
		/// [Conditional("UNITY_ASSERTIONS")], so its calls are dropped where that symbol is not
		/// defined.
		/// </summary>
		public static void Assert(bool condition) { if (!condition) Write("Error: ", "Assertion failed"); }
		public static void Assert(bool condition, object message) { if (!condition) Write("Error: ", message); }
	}
}
