namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Shared slot sound effects.
	/// </summary>
	public enum SoundTypes
	{
		LEVER_PULL,
		INTRO,
		LARGE_JACKPOT,
		REEL_STOP,
		SMALL_JACKPOT
	}
}
