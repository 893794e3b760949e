namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlohaIsland
{
	/// <summary>
	/// AlohaIsland: five reels of three rows paid on the paylines of its config by its math
	/// file. Each spin one reel turns all wild (forced or random); winning lines are drawn with
	/// their flowers, and wins celebrate by their size against the bet. The tree has no
	/// controller for it, so the game starts itself.
	/// </summary>
	public class AlohaIslandSlotGame : HydraReelSlotGame
	{
		public AlohaIslandAssetMap pAssetMap_AlohaIsland;
		internal AlohaIslandCelebrations pCelebrations;
		public AlohaIslandPaylineRenderer pPaylineRenderer;
		/// <summary>
		/// The reel the math model turned wild this spin; -1 before the first spin.
		/// </summary>
		public int iWildReel = -1;
		WinningLineInfo m_pShownLine;

		public override void Awake()
		{
			base.Awake();
			iNumberOfRows = AlohaIslandSlotEnums.NUM_OF_ROWS;
			AlohaIslandMathModel model = new AlohaIslandMathModel();
			model.bShouldTrackWildReel = true;
			model.bEvaluatePayoutsInMathModel = true;
			mathModel = model;
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.BONUS_ENDED, HandleWildReelPicked);
			Init();
		}

		void OnDestroy()
		{
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.BONUS_ENDED, HandleWildReelPicked);
			if (pCelebrations != null)
				pCelebrations.Destroy();
		}

		public AlohaIslandMathModel GetAlohaIslandMathModel()
		{
			return (AlohaIslandMathModel)mathModel;
		}

		public HydraSlotCelebrations GetCelebrations()
		{
			return pCelebrations;
		}

		/// <summary>
		/// The math model tells the wild reel it picked in the long form of the bonus ended event.
		/// </summary>
		void HandleWildReelPicked(SlotEvent se)
		{
			SlotEventBonusEnded e = (SlotEventBonusEnded)se;
			if (e.bonusType == 1)
				iWildReel = e.bonusResult;
		}

		public override void AddInitAssetBundlesMethods()
		{
			pAssetMap_AlohaIsland = new AlohaIslandAssetMap(new Atlas());
			InitCoroutineQueue.Add(pAssetMap_AlohaIsland.LoadAssets());
			base.AddInitAssetBundlesMethods();
		}

		public override void InitAllOtherAssets()
		{
			base.InitAllOtherAssets();
			animatingSymbols = pAssetMap_AlohaIsland.pAnims_Main;
			pCelebrations = new AlohaIslandCelebrations(!CONFIG_usingCredits, pAssetMap_AlohaIsland, GetPayoutDisplayString);
			pPaylineRenderer = new AlohaIslandPaylineRenderer(assetMap_HydraBase, pAssetMap_AlohaIsland);
		}

		string GetPayoutDisplayString(long value, int iBetPerLine)
		{
			return PhantomSlotUtil.GetCreditsString(value, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, iBetPerLine);
		}

		protected override MathLoader GetMathLoader()
		{
			return pAssetMap_AlohaIsland.ml_MathLoader;
		}

		protected override PaylineConfigData GetPaylineConfig()
		{
			return pAssetMap_AlohaIsland.pcd_AlohaIsland;
		}

		protected override PhantomRect GetReelRect(int iReelSetId, int iReel, int iNumReels)
		{
			return pAssetMap_AlohaIsland.pCoords.GetRect(AlohaIslandSlotEnums.COORDS_ReelRect1 + iReel);
		}

		/// <summary>
		/// The winning line shown is built once, then its flowers animate until the next.
		/// </summary>
		public override void RenderPaylineLayer()
		{
			base.RenderPaylineLayer();
			WinningLineInfo wli = (m_eGameState == GameStates.SHOWING_PAYOUTS && currentWinningLines.Size() > 0) ? currentWinningLines[m_iCurrentWinningLineIndex] : null;
			if (wli != m_pShownLine)
			{
				m_pShownLine = wli;
				if (wli != null && wli.paylineIndex >= 0)
					pPaylineRenderer.CreatePayline(wli);
				else
					pPaylineRenderer.Reset();
			}
			pPaylineRenderer.Update();
			pPaylineRenderer.Draw();
		}

		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			pCelebrations.Update();
			pCelebrations.DrawMainAreaCelebrations();
		}

		public override string GetSlotName()
		{
			return "AlohaIsland";
		}
	}
}
