namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// An OBDEREL five-by-four slot with the super respin: when the first reel lands showing one
	/// symbol on every row, the other reels respin once, free.
	/// </summary>
	public abstract class OBDERELFiveByFourHhsrSlotGame : OBDERELFiveByFourSlotGame
	{
		/// <summary>
		/// Whether the super respin comes only with spins at the maximum bet.
		/// </summary>
		public static bool ActivateHHSROnMaxBet = false;

		public override bool ShouldRespin()
		{
			return (!ActivateHHSROnMaxBet || GetTotalBetAmount(false) == GetMaxBet()) && ReelShowsOneSymbol(0);
		}
	}
}
