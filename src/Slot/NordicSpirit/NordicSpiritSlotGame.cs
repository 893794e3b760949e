//======================================================
//======================================================
namespace RENNOTIA.Foundation.Slot.NordicSpirit
{
	//===============================================================
	/// <summary>
	/// Nordic Spirit, played from NordicSpirit96Percent: symbol 0 is wild, and three or more 42s
	/// anywhere start free spins on the free-spin strips. The tree has no controller for it, so
	/// the game starts itself.
	/// </summary>
	//===============================================================
	public class NordicSpiritSlotGame : OBDERELFiveReelSlotGame
	{
		/// <summary>
		/// Built by the field initializer before Awake, so the model is already in place when Init
		/// runs.
		/// </summary>
		public NordicSpiritMathClass mathModel = new NordicSpirit96Percent();

		//===============================================================
		//===============================================================
		public override void Awake()
		{
			base.Awake();
			// Starts the game as soon as the base Awake is done.
			Init();
		}

		public override void InitSymbolPays()
		{
			base.InitSymbolPays();
			// One row per symbol and one column for each of the five reels; the model fills it,
			// then the game adds it.
			int[,] symbolPayTable = new int[PhantomMathModel.MAX_SYMBOL_COUNT, 5];
			mathModel.InitSymbolPays(symbolPayTable);
			AddSymbolPays(symbolPayTable);
		}

		public override void InitReelProbs()
		{
			base.InitReelProbs();
			mathModel.InitReelProbs(slotReels);
		}

		public override void InitFreeSpinReelProbs()
		{
			// Does not call base, so only the model sets the free-spin strips.
			mathModel.InitFreeSpinReelProbs(slotReels);
		}

		//===============================================================
		//===============================================================
		public override int GetNumberOfInitialFreeSpins(int nScatterSymbols)
		{
			// The model decides how many free spins a given count of scatters awards, both on the
			// first trigger and on retriggers.
			return mathModel.GetNumberOfInitialFreeSpins(nScatterSymbols);
		}

		public override int GetNumberOfRetriggerFreeSpins(int nScatterSymbols)
		{
			return mathModel.GetNumberOfRetriggerFreeSpins(nScatterSymbols);
		}

		public override int GetWildSymbol()
		{
			return mathModel.symbolImageIndices[0];
		}

		public override int GetScatterSymbol()
		{
			// The scatter is the model's image index for symbol 42, just as the wild is its index
			// for symbol 0.
			return mathModel.symbolImageIndices[42];
		}

		public override string GetSlotName()
		{
			return "NordicSpirit";
		}
	}
}
