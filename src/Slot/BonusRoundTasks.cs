namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Kinds of queued bonus tasks.
	/// </summary>
	public enum BonusRoundTasks
	{
		BONUS,
		/// <summary>
		/// Awards BonusInformation.iFreeSpinCount free spins when it ends.
		/// </summary>
		FREE_SPINS,
		/// <summary>
		/// Pays what is owed: the reels' pays (once a spin) and those of ended rounds.
		/// </summary>
		PAYOUT
	}
}
