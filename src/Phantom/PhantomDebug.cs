/*
 * Writes a message to the Unity console with its level name in brackets ahead of it.
 */
using UnityEngine;

namespace RENNOTIA.Foundation
{
	public static class PhantomDebug
	{
		public enum DebugLevelEnum
		{
			NONE,
			TRIVIAL
		}

		public static void Log(DebugLevelEnum eLevel, string message)
		{
			Debug.Log("[" + eLevel + "] " + message);
		}
	}
}
