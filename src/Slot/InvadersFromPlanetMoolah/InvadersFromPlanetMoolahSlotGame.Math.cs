namespace RENNOTIA.Foundation.Slot.InvadersFromPlanetMoolah
{
	/// <summary>
	/// The game's math: pay table, base and free-spin reel strips and the surprise free-spin odds.
	/// </summary>
	public partial class InvadersFromPlanetMoolahSlotGame : OBDERELFiveReelSlotGame
	{
		/// <summary>
		/// The symbol each strip value stands for; the cascade refill maps strip values to tiles
		/// the same way. Values 16 to 31 are the base game's symbols, 0 to 15 the free spins'.
		/// </summary>
		public static readonly int[] STRIP_VALUE_SYMBOLS =
		{
			21, 25, 19, 17, 24, 20, 18, 27, 16, 23, 22, 26, 28, 30, 31, 29,
			5, 9, 3, 1, 8, 4, 2, 11, 0, 7, 6, 10, 12, 13, 14, 15
		};

		// Strip values, 40 stops a reel. Stops 0 to 10 are people (symbols 1 to 5, which pay
		// mixed with one another), so a spin landing there cascades four times.
		public static readonly int[][] BASE_REEL_STRIPS =
		{
			new int[] { 18, 19, 16, 22, 21, 19, 18, 16, 22, 21, 19, 26, 28, 24, 17, 25, 23, 29, 20, 27, 26, 18, 28, 25, 17, 23, 20, 19, 27, 26, 30, 28, 25, 17, 22, 23, 20, 26, 25, 20 },
			new int[] { 19, 16, 22, 21, 19, 18, 16, 22, 21, 19, 18, 23, 29, 20, 27, 26, 18, 28, 25, 17, 23, 20, 19, 27, 26, 30, 28, 25, 17, 22, 23, 20, 26, 28, 24, 17, 25, 17, 27, 23 },
			new int[] { 16, 22, 21, 19, 18, 16, 22, 21, 19, 18, 19, 18, 28, 25, 17, 23, 20, 19, 27, 26, 30, 28, 25, 17, 22, 23, 20, 26, 28, 24, 17, 25, 23, 29, 20, 27, 26, 28, 26, 25 },
			new int[] { 22, 21, 19, 18, 16, 22, 21, 19, 18, 19, 16, 20, 19, 27, 26, 30, 28, 25, 17, 22, 23, 20, 26, 28, 24, 17, 25, 23, 29, 20, 27, 26, 18, 28, 25, 17, 23, 20, 17, 27 },
			new int[] { 21, 19, 18, 16, 22, 21, 19, 18, 19, 16, 22, 28, 25, 17, 22, 23, 20, 26, 28, 24, 17, 25, 23, 29, 20, 27, 26, 18, 28, 25, 17, 23, 20, 19, 27, 26, 30, 23, 28, 26 }
		};

		// The same reels with the free-spin symbols.
		public static readonly int[][] FREE_SPIN_REEL_STRIPS =
		{
			new int[] { 2, 3, 0, 6, 5, 3, 2, 0, 6, 5, 3, 10, 12, 8, 1, 9, 7, 15, 4, 11, 10, 2, 12, 9, 1, 7, 4, 3, 11, 10, 13, 12, 9, 1, 6, 7, 4, 10, 9, 4 },
			new int[] { 3, 0, 6, 5, 3, 2, 0, 6, 5, 3, 2, 7, 15, 4, 11, 10, 2, 12, 9, 1, 7, 4, 3, 11, 10, 13, 12, 9, 1, 6, 7, 4, 10, 12, 8, 1, 9, 1, 11, 7 },
			new int[] { 0, 6, 5, 3, 2, 0, 6, 5, 3, 2, 3, 2, 12, 9, 1, 7, 4, 3, 11, 10, 13, 12, 9, 1, 6, 7, 4, 10, 12, 8, 1, 9, 7, 15, 4, 11, 10, 12, 10, 9 },
			new int[] { 6, 5, 3, 2, 0, 6, 5, 3, 2, 3, 0, 4, 3, 11, 10, 13, 12, 9, 1, 6, 7, 4, 10, 12, 8, 1, 9, 7, 15, 4, 11, 10, 2, 12, 9, 1, 7, 4, 1, 11 },
			new int[] { 5, 3, 2, 0, 6, 5, 3, 2, 3, 0, 6, 12, 9, 1, 6, 7, 4, 10, 12, 8, 1, 9, 7, 15, 4, 11, 10, 2, 12, 9, 1, 7, 4, 3, 11, 10, 13, 7, 12, 10 }
		};

		/// <summary>
		/// By lines bet: a base-game spin without a win awards the surprise free spins one time
		/// in this many.
		/// </summary>
		protected int[] surpriseBonusFrequencyUsingNumPaylines =
		{
			100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100,
			100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100
		};

		/// <summary>
		/// Pays per credit bet on the line for 1 to 5 of a kind; a free-spin symbol pays as its
		/// base symbol.
		/// </summary>
		public override void InitSymbolPays()
		{
			base.InitSymbolPays();

			for (int i = 0; i < PLANET_MOOLAH_SYMBOL_COUNT; i += 16)
			{
				AddSymbolPay(i + 0, 0, 2, 25, 100, 500);
				AddSymbolPay(i + 1, 0, 0, 15, 40, 150);
				AddSymbolPay(i + 2, 0, 0, 12, 35, 125);
				AddSymbolPay(i + 3, 0, 0, 10, 30, 100);
				AddSymbolPay(i + 4, 0, 0, 8, 25, 80);
				AddSymbolPay(i + 5, 0, 0, 6, 20, 60);
				AddSymbolPay(i + 6, 0, 0, 5, 15, 50);
				AddSymbolPay(i + 7, 0, 0, 5, 15, 50);
				AddSymbolPay(i + 8, 0, 0, 4, 12, 40);
				AddSymbolPay(i + 9, 0, 0, 4, 12, 40);
				AddSymbolPay(i + PLANET_MOOLAH_SYMBOL_MAILBOX, 0, 0, 3, 10, 30);
				AddSymbolPay(i + PLANET_MOOLAH_SYMBOL_SHACK, 0, 0, 3, 10, 30);
				AddSymbolPay(i + PLANET_MOOLAH_SYMBOL_TRUCK, 0, 0, 2, 8, 25);
				AddSymbolPay(i + PLANET_MOOLAH_SYMBOL_WILD_A, 0, 5, 50, 200, 1000);
				AddSymbolPay(i + PLANET_MOOLAH_SYMBOL_WILD_B, 0, 5, 50, 200, 1000);
				AddSymbolPay(i + PLANET_MOOLAH_SYMBOL_WILD_C, 0, 5, 50, 200, 1000);
			}
		}

		public override void InitReelProbs()
		{
			base.InitReelProbs();
			for (int i = 0; i < m_iNumberOfReels; i++)
				SetReelStrip(i, BASE_REEL_STRIPS[i]);
		}

		/// <summary>
		/// The reels keep showing what they landed on until the first free spin.
		/// </summary>
		public override void InitFreeSpinReelProbs()
		{
			base.InitFreeSpinReelProbs();
			for (int i = 0; i < m_iNumberOfReels; i++)
			{
				int[] shown = (int[])slotReels[i].slotSymbolTypes.Clone();
				SetReelStrip(i, FREE_SPIN_REEL_STRIPS[i]);
				slotReels[i].slotSymbolTypes = shown;
			}
		}

		void SetReelStrip(int reel, int[] strip)
		{
			slotReels[reel].symbolImageIndices = STRIP_VALUE_SYMBOLS;
			slotReels[reel].InitReelStrip(strip, strip.Length);
		}
	}
}
