namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Frames the symbols of the winning line being shown; a forced-closed frame draws no gaps.
	/// </summary>
	public class SymbolHighlighter
	{
		public bool bForceSymbolClosed;
		/// <summary>
		/// Per reel and visible row (0 to 3): -1 where no frame is drawn.
		/// </summary>
		public int[,] highlightSymbols = new int[5, 4];

		/// <summary>
		/// Frames the first winningSymbolCount symbols along a payline.
		/// </summary>
		public void CreateHighlight(int payline, int winningSymbolCount)
		{
			int[] rows = SlotUtilityFunctions.GetPaylineShape(payline, SlotTypes.OBDEREL_5X3).paylineIndexes;
			for (int iReel = 0; iReel < 5; iReel++)
			{
				for (int iRow = 0; iRow < 4; iRow++)
					highlightSymbols[iReel, iRow] = (iReel < winningSymbolCount && rows[iReel] - 1 == iRow) ? 0 : -1;
			}
		}

		public void CreateScatterHighlight(int[,] symbols)
		{
			highlightSymbols = symbols;
		}

		public void Update()
		{
		}

		public void Draw()
		{
		}
	}
}
