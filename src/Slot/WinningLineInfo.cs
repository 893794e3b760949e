namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// One pay of a spin: the payline (or marked symbols), the symbols that made it and its credits.
	/// </summary>
	public class WinningLineInfo
	{
		public WinningLineTypes winningLineType = WinningLineTypes.NORMAL_PAYLINE;
		/// <summary>
		/// -1 when the pay follows no payline shape.
		/// </summary>
		public int paylineIndex = -1;
		public int winningSymbolCount;
		public long creditsWon;
		public string text = string.Empty;
		public PhantomColor payboxColor = new PhantomColor(1, 1, 1, 1);
		public PhantomArrayList<int> winningSymbols = new PhantomArrayList<int>();
		public PhantomArrayList<SlotSymbolPosition> symbolsOfInterest = new PhantomArrayList<SlotSymbolPosition>();
		/// <summary>
		/// On a Hydra reel set: the symbol places along the payline, left to right.
		/// </summary>
		public PhantomArrayList<Hydra.HydraSymbol> symbolsInPayline = new PhantomArrayList<Hydra.HydraSymbol>();

		public void AddWinningSymbol(int symbol)
		{
			winningSymbols.Add(symbol);
		}

		public PhantomArrayList<Hydra.HydraSymbol> GetSymbolsInPayline()
		{
			return symbolsInPayline;
		}

		public bool IsWinningSymbolType(int symbol)
		{
			for (int i = 0; i < winningSymbols.Size(); i++)
			{
				if (winningSymbols[i] == symbol)
					return true;
			}
			return false;
		}

		public void AddSymbolOfInterest(int reel, int row)
		{
			symbolsOfInterest.Add(new SlotSymbolPosition(reel, row));
		}
	}
}
