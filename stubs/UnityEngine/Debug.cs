// Stand-in for the Unity engine (part: Debug). Errors and exceptions go to stderr; plain logs only when EngineLoop.Verbose.
using System;

namespace UnityEngine
{
	public enum LogType
	{
		Error = 0,
		Assert = 1,
		Warning = 2,
		Log = 3,
		Exception = 4
	}

	public class Debug
	{
		static void Write(LogType type, string message, string stackTrace)
		{
			if (type == LogType.Error || type == LogType.Exception || type == LogType.Assert || EngineLoop.Verbose)
				Console.Error.WriteLine("[" + type + "] " + message);
			Application.Notify(message, stackTrace, type);
		}

		public static void Log(object message)
		{
			Write(LogType.Log, message == null ? "Null" : message.ToString(), "");
		}

		/// <summary>
		/// The context is dropped; Unity uses it to point at the object in the Editor.
		/// </summary>
		public static void Log(object message, Object context)
		{
			Log(message);
		}

		public static void LogWarning(object message)
		{
			Write(LogType.Warning, message == null ? "Null" : message.ToString(), "");
		}

		public static void LogWarning(object message, Object context)
		{
			LogWarning(message);
		}

		public static void LogError(object message)
		{
			Write(LogType.Error, message == null ? "Null" : message.ToString(), "");
		}

		public static void LogError(object message, Object context)
		{
			LogError(message);
		}

		public static void LogException(Exception exception)
		{
			Write(LogType.Exception, exception.ToString(), exception.StackTrace ?? "");
		}

		public static void LogException(Exception exception, Object context)
		{
			LogException(exception);
		}

		/// <summary>
		/// Always checked, unlike Unity, where calls are stripped from builds without
		/// UNITY_ASSERTIONS.
		/// </summary>
		public static void Assert(bool condition)
		{
			if (!condition)
				Write(LogType.Assert, "Assertion failed", "");
		}

		public static void Assert(bool condition, object message)
		{
			if (!condition)
				Write(LogType.Assert, message == null ? "Null" : message.ToString(), "");
		}
	}
}
