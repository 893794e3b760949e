/*
 * Sets Lady of Athens' five 20-stop reel strips, each holding one wild 0, and fills the pay table
 * the game passes in.
 */
namespace RENNOTIA.Foundation.Slot.LadyOfAthens
{
	/// <summary>
	/// Lady of Athens' math: symbol 0 is wild, 1 to 8 pay from the highest down.
	/// </summary>
	public class LadyOfAthens96Percent : PhantomMathModel
	{
		public void InitReelProbs(SlotReel[] slotReels)
		{
			int[][] strips =
			{
				new int[] { 1, 5, 7, 2, 8, 0, 6, 3, 8, 4, 7, 5, 8, 2, 6, 7, 3, 8, 4, 6 },
				new int[] { 2, 6, 8, 3, 7, 1, 5, 0, 7, 4, 8, 6, 5, 3, 7, 8, 2, 6, 4, 5 },
				new int[] { 3, 7, 5, 1, 6, 8, 0, 4, 6, 2, 5, 7, 8, 1, 6, 5, 4, 7, 3, 8 },
				new int[] { 4, 8, 6, 2, 5, 7, 3, 0, 5, 1, 6, 8, 7, 2, 5, 6, 3, 8, 4, 7 },
				new int[] { 5, 8, 7, 3, 6, 4, 1, 8, 0, 2, 7, 6, 5, 3, 8, 7, 4, 6, 2, 5 }
			};
			for (int iReel = 0; iReel < strips.Length; iReel++)
				slotReels[iReel].InitReelStrip(strips[iReel], strips[iReel].Length);
			// Runs only after every strip is set, so each reel has its stops before its position
			// is chosen.
			RandomizeAllReelPositions(slotReels);
		}

		public void InitSymbolPays(int[,] slotGameSymbolPays)
		{
			// Each pay is keyed by the model's image index for the symbol, not by the symbol
			// number itself.
			AddSymbolPay(symbolImageIndices[0], 0, 0, 100, 500, 2500);
			AddSymbolPay(symbolImageIndices[1], 0, 0, 50, 200, 1000);
			AddSymbolPay(symbolImageIndices[2], 0, 0, 40, 150, 500);
			AddSymbolPay(symbolImageIndices[3], 0, 0, 30, 100, 300);
			AddSymbolPay(symbolImageIndices[4], 0, 0, 25, 75, 200);
			AddSymbolPay(symbolImageIndices[5], 0, 0, 15, 50, 150);
			AddSymbolPay(symbolImageIndices[6], 0, 0, 10, 40, 125);
			AddSymbolPay(symbolImageIndices[7], 0, 0, 5, 25, 100);
			AddSymbolPay(symbolImageIndices[8], 0, 0, 5, 20, 75);
			// The caller sizes the table [MAX_SYMBOL_COUNT, 5], so m_iNumberOfReels must not
			// exceed 5.
			for (int i = 0; i < MAX_SYMBOL_COUNT; i++)
			{
				for (int j = 0; j < m_iNumberOfReels; j++)
					slotGameSymbolPays[i, j] = GetSymbolPay(i, j);
			}
		}
	}
}
