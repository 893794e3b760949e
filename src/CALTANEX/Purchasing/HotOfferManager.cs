using System;
using UnityEngine;

namespace RENNOTIA.Foundation.CALTANEX.Purchasing
{
	public static class HotOfferManager
	{
		/// <summary>
		/// When the current offer ends, on the engine clock (Time.time); the game server sets it.
		/// </summary>
		public static float OfferEndTime = 0;

		public static long SecondsRemaining
		{
			get { return Math.Max(0, (long)Math.Ceiling(OfferEndTime - Time.time)); }
		}

		/// <summary>
		/// Opens the store, where the offer is bought, while an offer runs.
		/// </summary>
		public static void ShowHotOfferIfActive()
		{
			if (SecondsRemaining > 0)
			{
				SysaNoBuyCredits.Show();
			}
		}
	}
}
