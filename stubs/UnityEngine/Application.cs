// Stand-in for the Unity engine (part: Application, SystemInfo, RuntimePlatform).
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13,
		LinuxEditor = 16
	}

	public class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		// Kept across EngineLoop.Reset.
		public static event LogCallback logMessageReceived;

		/// <summary>
		/// Fixed at LinuxPlayer whatever the host, unlike Unity, which reports the running
		/// platform.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string version = "1.0";

		internal static void Notify(string condition, string stackTrace, LogType type)
		{
			LogCallback handler = logMessageReceived;
			if (handler != null)
				handler(condition, stackTrace, type);
		}

		public static string persistentDataPath
		{
			get
			{
				Directory.CreateDirectory(EngineLoop.PersistentDataPath);
				return EngineLoop.PersistentDataPath;
			}
		}

	}

	//==========================================================================

	public class SystemInfo
	{
		public static string deviceModel
		{
			// Machine name here; Unity gives the hardware model.
			get { return Environment.MachineName; }
		}

		public static string deviceName
		{
			get { return Environment.MachineName; }
		}

		public static string operatingSystem
		{
			get { return Environment.OSVersion.ToString(); }
		}

	}
}
