namespace RENNOTIA.Foundation.Slot.Hydra.AfterShock
{
	/// <summary>
	/// AfterShock: three reels of five rows and five paylines, paid by its math model. When the
	/// math model starts the respin feature, the spins of its script follow as free respins, each
	/// starting with the reels shaking.
	/// </summary>
	public class AfterShockSlotGame : HydraReelSlotGame
	{
		const float SHAKE_SYMBOL_HEIGHT_MULTIPLIER = 0.25f;
		const float SHAKE_PIXELS_PER_SECOND = 600.0f;
		const float SHAKE_DURATION = 1000.0f;

		public AfterShockAssetMap pAssetMap_AfterShock;

		public override void Awake()
		{
			base.Awake();
			iNumberOfRows = AfterShockSlotEnums.NUM_OF_ROWS;
			mathModel = new AfterShockMathModel();
		}

		public AfterShockMathModel GetAfterShockMathModel()
		{
			return (AfterShockMathModel)mathModel;
		}

		public override void AddInitAssetBundlesMethods()
		{
			pAssetMap_AfterShock = new AfterShockAssetMap(new Atlas());
			InitCoroutineQueue.Add(pAssetMap_AfterShock.LoadAssets());
			base.AddInitAssetBundlesMethods();
		}

		public override void InitAllOtherAssets()
		{
			base.InitAllOtherAssets();
			animatingSymbols = pAssetMap_AfterShock.pAnims_Main;
		}

		protected override MathLoader GetMathLoader()
		{
			return pAssetMap_AfterShock.ml_MathLoader;
		}

		protected override PaylineConfigData GetPaylineConfig()
		{
			return pAssetMap_AfterShock.pcd_AfterShock;
		}

		/// <summary>
		/// The reel rects are listed from the last reel to the first.
		/// </summary>
		protected override PhantomRect GetReelRect(int iReelSetId, int iReel, int iNumReels)
		{
			return pAssetMap_AfterShock.cl_AfterShock.GetRect(AfterShockSlotEnums.COORDS_ReelRect1 - iReel);
		}

		protected override SlotReel CreateReel(int iReelSetId, int iReel)
		{
			return new AfterShockSlotReel(this, iReel);
		}

		/// <summary>
		/// A respin starts with every reel shaking.
		/// </summary>
		public override void SetAllReelsToSpin()
		{
			if (GetAfterShockMathModel().ShouldStartAfterShockFeature())
			{
				float fNow = PhantomUtil.PhantomGetTimeMS();
				for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
					((AfterShockSlotReel)slotReels[iReel]).QueueAction(new AfterShockSlotReelActionQueueShake(fNow, SHAKE_SYMBOL_HEIGHT_MULTIPLIER, SHAKE_PIXELS_PER_SECOND, SHAKE_DURATION));
			}
			base.SetAllReelsToSpin();
		}

		public override void UpdateReels()
		{
			base.UpdateReels();
			float fSymbolHeight = pAssetMap_AfterShock.cl_AfterShock.GetRect(AfterShockSlotEnums.COORDS_SampleSymbolSize).h;
			for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
				((AfterShockSlotReel)slotReels[iReel]).UpdateActions(fSymbolHeight);
		}

		/// <summary>
		/// While the respin feature runs, the next spin is a free respin.
		/// </summary>
		protected override void HandleAllReelsStopped()
		{
			base.HandleAllReelsStopped();
			m_bDoingFreeSpins = GetAfterShockMathModel().ShouldStartAfterShockFeature();
		}

		public override string GetSlotName()
		{
			return "AfterShock";
		}
	}
}
