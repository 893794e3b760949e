/*
 * Turns second counts into clock-style or spelled-out duration strings, rounds decimal money text
 * to whole pennies, and formats credit counts with group separators; each method is an independent
 * static or extension helper with no shared state.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Foundation.CALTANEX {
	public static class CALTANEXStringUtils {

		/// <summary>
		/// Example: 3725 gives seconds 5, then 62 minutes, minutes 2 and hours 1, so "01:02:05";
		/// hours are not wrapped at 24.
		/// </summary>
		public static string ShortFormStringFromSeconds(long timeInSeconds) {
			float time = timeInSeconds;

			int seconds	= (int)time % 60;
			time = ((float)(time - seconds)) / 60.0f;
			
			int minutes	= (int)time % 60;
			time = ((float)(time - minutes)) / 60.0f;
			
			int hours = (int)time;
			
			return string.Format("{0:00}:{1:00}:{2:00}", hours, minutes, seconds);
		}

		/// <summary>
		/// The value shown as mins is total minutes modulo 60; 3725 becomes "1 hrs 2 mins 5 secs".
		/// </summary>
		public static string LongFormStringFromSeconds(long timeInSeconds) {
			long secondsPastIntoMinute = timeInSeconds % 60;
			long minutesPastIntoHour = timeInSeconds / 60;
			long secondsPastIntoHour = minutesPastIntoHour % 60;
			minutesPastIntoHour = minutesPastIntoHour / 60;
			long hoursPastIntoDay = minutesPastIntoHour;
			
			return string.Format("{0} hrs {1} mins {2} secs", hoursPastIntoDay, secondsPastIntoHour, secondsPastIntoMinute);
		}

		public static int ToPennies(this string moneyString) {
			float floatValue = System.Convert.ToSingle(moneyString);
			float floatValueInPennies = floatValue * 100.0f;
			// Adding half a penny before truncating rounds to the nearest penny, so a product just
			// under the true amount, such as 1233.9999 for "12.34", still yields 1234.
			floatValueInPennies += 0.5f;
			
			return (int)floatValueInPennies;
		}	
		
		public static string FormatCreditsString(this long credits) {
			return string.Format("{0:n0}", credits);
		}
	}
}
