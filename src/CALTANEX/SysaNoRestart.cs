using UnityEngine;

namespace RENNOTIA.Foundation.CALTANEX
{
	public static class SysaNoRestart
	{
		/// <summary>
		/// Set when the game asks to go back to its startup screen.
		/// </summary>
		public static bool ResetRequested = false;

		public static void ResetToStartup()
		{
			Debug.Log("Reset to startup");
			ResetRequested = true;
		}
	}
}
