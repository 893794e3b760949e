namespace RENNOTIA.Foundation.Slot
{
	//===============================================================
	/// <summary>
	/// A slot's math: the symbol image indices its strips and pays are written in, its pay table
	/// (pays for 1 to 5 of a kind per symbol) and its free-spin awards. The game's own model
	/// installs the strips.
	/// </summary>
	//===============================================================
	public class PhantomMathModel
	{
		public const int MAX_SYMBOL_COUNT = 248;

		/// <summary>
		/// Math symbol id -> the image index the game draws; each id stands for itself until set.
		/// </summary>
		public int[] symbolImageIndices = new int[MAX_SYMBOL_COUNT];
		public int m_iNumberOfReels = 5;

		int[,] m_iSymbolPays = new int[MAX_SYMBOL_COUNT, 5];

		//===============================================================
		//===============================================================
		public PhantomMathModel()
		{
			for (int i = 0; i < MAX_SYMBOL_COUNT; i++)
				symbolImageIndices[i] = i;
		}

		//===============================================================
		//===============================================================
		public void AddSymbolPay(int symbol, int pay1, int pay2, int pay3, int pay4, int pay5)
		{
			m_iSymbolPays[symbol, 0] = pay1;
			m_iSymbolPays[symbol, 1] = pay2;
			m_iSymbolPays[symbol, 2] = pay3;
			m_iSymbolPays[symbol, 3] = pay4;
			m_iSymbolPays[symbol, 4] = pay5;
		}

		/// <summary>
		/// The pay of symbol for (count + 1) of a kind.
		/// </summary>
		public int GetSymbolPay(int symbol, int count)
		{
			return m_iSymbolPays[symbol, count];
		}

		/// <summary>
		/// Puts every reel on a random stop of its strip.
		/// </summary>
		public void RandomizeAllReelPositions(SlotReel[] slotReels)
		{
			for (int iReel = 0; iReel < slotReels.Length; iReel++)
				slotReels[iReel].SetReelPosition(UnityEngine.Random.Range(0, slotReels[iReel].GetNumberOfStops()));
		}

		//===============================================================
		//===============================================================
		public virtual int GetNumberOfInitialFreeSpins(int nBonusSymbols)
		{
			return 0;
		}

		public virtual int GetNumberOfRetriggerFreeSpins(int nBonusSymbols)
		{
			return 0;
		}
	}
}
