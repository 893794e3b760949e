namespace RENNOTIA.Foundation.Slot.AliceMadTeaParty
{
	/// <summary>
	/// The reel strips (22 stops each, symbol ids as in AliceMadTeaPartySlotGame.symbols) and the
	/// weight of each stop. The bonus symbol sits on reels 1, 3 and 5 only.
	/// </summary>
	public class AliceMadTeaPartyMathModel
	{
		public const int REEL_STOP_COUNT = 22;

		public int[][] reelStrips =
		{
			new int[] { 2, 8, 5, 9, 0, 3, 10, 6, 12, 4, 11, 7, 1, 8, 3, 9, 5, 10, 2, 11, 6, 7 },
			new int[] { 9, 3, 11, 5, 1, 8, 6, 2, 10, 0, 7, 4, 9, 5, 11, 3, 8, 6, 10, 2, 7, 4 },
			new int[] { 10, 4, 8, 2, 12, 9, 7, 3, 11, 6, 0, 5, 10, 1, 8, 4, 9, 7, 2, 11, 3, 6 },
			new int[] { 11, 6, 9, 3, 7, 0, 10, 5, 8, 2, 1, 4, 11, 7, 9, 6, 10, 3, 5, 8, 2, 4 },
			new int[] { 8, 7, 10, 4, 9, 2, 11, 12, 5, 3, 6, 0, 8, 1, 10, 7, 9, 4, 11, 2, 5, 3 }
		};

		/// <summary>
		/// Every stop of every reel equally likely.
		/// </summary>
		public PhantomWeightTable[] reelStopWeights =
		{
			new PhantomWeightTable(1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1),
			new PhantomWeightTable(1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1),
			new PhantomWeightTable(1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1),
			new PhantomWeightTable(1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1),
			new PhantomWeightTable(1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1)
		};
	}
}
