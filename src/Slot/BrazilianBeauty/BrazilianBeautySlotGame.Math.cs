namespace RENNOTIA.Foundation.Slot.BrazilianBeauty
{
	public partial class BrazilianBeautySlotGame : OBDERELFiveReelSlotGame
	{
		//==========================================================================
		// Symbols: 0-10 on the base reels, the same eleven + 11 on the free-spin reels and + 22 on
		// the respin reels (the three sheets of InitAnimatingTileMapsOnFocus). The free-spin
		// counts 10, 15 and 20 are read from WILD, FS_FLUTE and FS_SUN_GOD, and the start
		// button's tiles from FS_FLOWER, FS_NECKLACE, RS_LOGO and RS_MARACAS.

		public const int BRAZILIAN_BEAUTY_SYMBOL_SUN_GOD = 9;
		public const int BRAZILIAN_BEAUTY_SYMBOL_WILD = 10;
		public const int BRAZILIAN_BEAUTY_SYMBOL_FS_FLOWER = 14;
		public const int BRAZILIAN_BEAUTY_SYMBOL_FS_FLUTE = 15;
		public const int BRAZILIAN_BEAUTY_SYMBOL_FS_NECKLACE = 19;
		public const int BRAZILIAN_BEAUTY_SYMBOL_FS_SUN_GOD = 20;
		public const int BRAZILIAN_BEAUTY_SYMBOL_FS_WILD = 21;
		public const int BRAZILIAN_BEAUTY_SYMBOL_RS_BEAUTY = 22;
		public const int BRAZILIAN_BEAUTY_SYMBOL_RS_CITY = 23;
		public const int BRAZILIAN_BEAUTY_SYMBOL_RS_DRUMS = 24;
		public const int BRAZILIAN_BEAUTY_SYMBOL_RS_FLOWER = 25;
		public const int BRAZILIAN_BEAUTY_SYMBOL_RS_FLUTE = 26;
		public const int BRAZILIAN_BEAUTY_SYMBOL_RS_HEADDRESS = 27;
		public const int BRAZILIAN_BEAUTY_SYMBOL_RS_LOGO = 28;
		public const int BRAZILIAN_BEAUTY_SYMBOL_RS_MARACAS = 29;
		public const int BRAZILIAN_BEAUTY_SYMBOL_RS_NECKLACE = 30;
		public const int BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD = 31;
		public const int BRAZILIAN_BEAUTY_SYMBOL_RS_WILD = 32;

		/// <summary>
		/// The distance from a base symbol to its free-spin twin.
		/// </summary>
		const int FREE_SPIN_SYMBOL_OFFSET = 11;

		/// <summary>
		/// Pays for three, four and five of a kind, per line bet, of base symbols 0-8; the free-spin
		/// twins pay the same. The sun god (the bonus symbol) and the wild pay no line of their own.
		/// </summary>
		static readonly int[,] symbolPayTable =
		{
			{ 40, 150, 500 },
			{ 25, 100, 300 },
			{ 15, 50, 200 },
			{ 10, 30, 125 },
			{ 5, 20, 100 },
			{ 20, 75, 250 },
			{ 50, 250, 1000 },
			{ 5, 15, 75 },
			{ 10, 40, 150 }
		};

		public override void InitSymbolPays()
		{
			base.InitSymbolPays();
			for (int iSymbol = 0; iSymbol < symbolPayTable.GetLength(0); iSymbol++)
			{
				AddSymbolPay(iSymbol, 0, 0, symbolPayTable[iSymbol, 0], symbolPayTable[iSymbol, 1], symbolPayTable[iSymbol, 2]);
				AddSymbolPay(iSymbol + FREE_SPIN_SYMBOL_OFFSET, 0, 0, symbolPayTable[iSymbol, 0], symbolPayTable[iSymbol, 1], symbolPayTable[iSymbol, 2]);
				iSymbolRank[iSymbol] = iSymbol;
				iSymbolRank[iSymbol + FREE_SPIN_SYMBOL_OFFSET] = iSymbol;
			}
		}

		public override int GetWildSymbol()
		{
			return m_bDoingFreeSpins ? BRAZILIAN_BEAUTY_SYMBOL_FS_WILD : BRAZILIAN_BEAUTY_SYMBOL_WILD;
		}

		public override int GetBonusSymbol()
		{
			return BRAZILIAN_BEAUTY_SYMBOL_SUN_GOD;
		}

		/// <summary>
		/// The free-spin reels are the base strips in the free-spin symbols, at random stops.
		/// </summary>
		public override void InitFreeSpinReelProbs()
		{
			base.InitFreeSpinReelProbs();
			InitReelProbs();
			for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
			{
				int[] strip = new int[slotReels[iReel].GetNumberOfStops()];
				for (int i = 0; i < strip.Length; i++)
					strip[i] = slotReels[iReel].reelStrip[i] + FREE_SPIN_SYMBOL_OFFSET;
				slotReels[iReel].InitReelStrip(strip, strip.Length);
				slotReels[iReel].SetReelPosition(UnityEngine.Random.Range(0, strip.Length));
			}
		}
	}
}
