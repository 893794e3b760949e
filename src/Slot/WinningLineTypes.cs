namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// What a winning line marks: a payline or specific symbols.
	/// </summary>
	public enum WinningLineTypes
	{
		NORMAL_PAYLINE,
		SPECIFIC_SYMBOLS
	}
}
