namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The slot's game flow: betting, spinning, bonus trigger, bonus, payouts.
	/// </summary>
	public enum GameStates
	{
		PLACING_BETS,
		SPINNING_REELS,
		SHOWING_BONUS_TRIGGERED,
		DOING_BONUS,
		TRANSITION_OUT_OF_BONUS,
		SHOWING_PAYOUTS,
		SHOWING_FREE_SPINS_TRIGGERED,
		SHOWING_FIVE_OF_A_KIND,
		TRANSITION_OUT_OF_FREE_SPINS
	}
}
