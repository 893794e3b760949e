namespace RENNOTIA.Foundation.Slot.LadyOfAthens
{
	/// <summary>
	/// Lady of Athens, played from the math model its controller gives it; symbol 0 is wild.
	/// </summary>
	public class LadyOfAthensSlotGame : OBDERELFiveReelSlotGame
	{
		public LadyOfAthens96Percent mathModel;

		public override void InitSymbolPays()
		{
			base.InitSymbolPays();
			int[,] symbolPayTable = new int[PhantomMathModel.MAX_SYMBOL_COUNT, 5];
			mathModel.InitSymbolPays(symbolPayTable);
			AddSymbolPays(symbolPayTable);
		}

		public override void InitReelProbs()
		{
			base.InitReelProbs();
			mathModel.InitReelProbs(slotReels);
		}

		public override int GetWildSymbol()
		{
			return mathModel.symbolImageIndices[0];
		}

		public override string GetSlotName()
		{
			return "LadyOfAthens";
		}
	}
}
