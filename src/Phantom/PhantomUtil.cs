using UnityEngine;

namespace RENNOTIA.Foundation
{
	public static class PhantomUtil
	{
		// Credits as the games show them: whole numbers with group separators.
		public static string GetFormattedCreditsString(this long credits)
		{
			return string.Format("{0:n0}", credits);
		}

		/// <summary>
		/// Pennies as a money string, with the cents only when they are wanted or not whole
		/// dollars; credits (CONFIG_usingCredits) show as plain credits.
		/// </summary>
		public static string GetAbbreviatedMoneyStringFromPennies(long pennies, bool bDropCents, bool bUseCredits)
		{
			if (bUseCredits)
				return pennies.GetFormattedCreditsString();
			if (bDropCents && pennies % 100 == 0)
				return string.Format("${0:n0}", pennies / 100);
			return string.Format("${0:n2}", pennies / 100.0);
		}

		/// <summary>
		/// The engine clock in milliseconds; every timed action and particle reads it.
		/// </summary>
		public static float PhantomGetTimeMS()
		{
			return Time.time * 1000.0f;
		}

		/// <summary>
		/// The mouse in screen fractions with a top-left origin (Unity's mouse is in pixels from the
		/// bottom left): on 1280x720, pixel 640, 180 from the bottom gives 0.5, 0.75.
		/// </summary>
		public static PhantomPoint GetCurrentMouseCoord()
		{
			Vector3 mouse = Input.mousePosition;
			return new PhantomPoint(mouse.x / Screen.width, (Screen.height - mouse.y) / Screen.height);
		}

		public static PhantomRect CreateRectFromCenterCoord(float fX, float fY, float fW, float fH)
		{
			return new PhantomRect(fX - fW / 2.0f, fY - fH / 2.0f, fW, fH);
		}
	}
}
