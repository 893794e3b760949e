using UnityEngine;

namespace RENNOTIA.Foundation.CALTANEX.Telemetry
{
	public static class PerformanceTracking
	{
		/// <summary>
		/// Logs the event with the engine time it happened at.
		/// </summary>
		public static void TrackEvent(string eventName)
		{
			Debug.Log("Performance [" + Time.time.ToString("F3") + "s] " + eventName);
		}
	}
}
