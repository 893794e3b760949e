namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Text helpers for the slot's meters.
	/// </summary>
	public static class PhantomSlotUtil
	{
		/// <summary>
		/// An amount of credits as shown on a meter: a plain count when playing for credits,
		/// otherwise its cash value at the denomination (cents per credit).
		/// </summary>
		public static string GetCreditsString(long amount, Denominations eDenomination, bool bShowAsCash, bool bShort, bool bUsingCredits, long betPerLine)
		{
			if (bUsingCredits || !bShowAsCash)
				return amount.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
			return "$" + (amount * (int)eDenomination / 100.0).ToString("N2", System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
