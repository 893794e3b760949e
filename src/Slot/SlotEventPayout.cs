/*
 * Carries a spin's win to listeners as StartCountup sends it, before any credits count up.
 */
namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Sent when a spin's win starts counting up.
	/// </summary>
	public class SlotEventPayout : SlotEvent
	{
		public long winAmount;
		/// <summary>
		/// StartCountup passes all paylines times the bet per line, e.g. 20 × 2 = 40, whatever
		/// number of lines is bet.
		/// </summary>
		public long lineBet;
		public int denomination;
		public bool dreamWorld;
		public bool freeSpins;
		public bool paid;

		public SlotEventPayout(long iWinAmount, long iLineBet, int iDenomination, bool bDreamWorld, bool bFreeSpins, bool bPaid) : base(SlotEventTypes.PAYOUT)
		{
			winAmount = iWinAmount;
			lineBet = iLineBet;
			denomination = iDenomination;
			dreamWorld = bDreamWorld;
			freeSpins = bFreeSpins;
			paid = bPaid;
		}
	}
}
