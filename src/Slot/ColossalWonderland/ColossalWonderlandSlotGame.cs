namespace RENNOTIA.Foundation.Slot.ColossalWonderland
{
	/// <summary>
	/// The colossal-reels game its controller starts: strips and pays come from its math model.
	/// </summary>
	public class ColossalWonderlandSlotGame : OBDERELColossalReelsSlotGame
	{
		public ColossalWonderland96Percent mathModel;

		public override int GetWildSymbol()
		{
			return 0;
		}

		public override void InitSymbolPays()
		{
			base.InitSymbolPays();
			mathModel.InitSymbolPays(this);
		}

		public override void InitReelProbs()
		{
			base.InitReelProbs();
			mathModel.InitReelProbs(slotReels);
		}

		public override string GetSlotName()
		{
			return "Colossal Wonderland";
		}
	}
}
