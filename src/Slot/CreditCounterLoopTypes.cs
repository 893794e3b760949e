namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The count-up loop a win plays, by its size.
	/// </summary>
	public enum CreditCounterLoopTypes
	{
		NORMAL,
		SMALL_JACKPOT,
		LARGE_JACKPOT
	}
}
