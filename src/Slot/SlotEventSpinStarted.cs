/*
 * Carries the bet of a spin that has just started. The constructor copies each argument into its
 * matching field and does nothing else.
 */
namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Sent when the reels start spinning, with the bet of the spin.
	/// </summary>
	public class SlotEventSpinStarted : SlotEvent
	{
		public int linesBet;
		public int numberOfPaylines;
		public long betPerLine;
		public long maxBetPerLine;
		public long totalBet;
		/// <summary>
		/// In SlotGame the matching figure, GetMaxBet, is the most per line times every payline,
		/// e.g. 10 × 20 = 200.
		/// </summary>
		public long maxBet;
		public bool freeOrUnpaid;
		public long featureBet;
		public int linesPerBet;

		public SlotEventSpinStarted(int iLinesBet, int iNumberOfPaylines, long iBetPerLine, long iMaxBetPerLine, long iTotalBet, long iMaxBet, bool bFreeOrUnpaid, long iFeatureBet, int iLinesPerBet) : base(SlotEventTypes.SPIN_STARTED)
		{
			linesBet = iLinesBet;
			numberOfPaylines = iNumberOfPaylines;
			betPerLine = iBetPerLine;
			maxBetPerLine = iMaxBetPerLine;
			totalBet = iTotalBet;
			maxBet = iMaxBet;
			freeOrUnpaid = bFreeOrUnpaid;
			featureBet = iFeatureBet;
			linesPerBet = iLinesPerBet;
		}
	}
}
