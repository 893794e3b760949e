using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.SpeedSpins.LadyOfEgypt
{
	/// <summary>
	/// LadyOfEgypt: five reels of three rows paid on its paylines by its math file. Bonus symbols
	/// anywhere pay the scatter pay for their count times the total bet, and three or more start
	/// (or add) free spins, played on the free-spin reel set. There the spin's wild reel mask turns
	/// whole reels wild; each wild reel adds to the expanded pay, and a spin with every reel wild
	/// wins the progressive prize. The tree has no controller for it, so the game starts itself.
	/// </summary>
	public class LadyOfEgyptSlotGame : HydraReelSlotGame
	{
		const int FREE_SPINS_AWARDED = 8;
		const int SCATTER_COUNT_FOR_FREE_SPINS = 3;

		public LadyOfEgyptAssetMap pAssetMap_LadyOfEgypt;
		public HydraSlotCelebrations pCelebrations;
		PaylineConfigData m_Paylines;

		public override void Awake()
		{
			base.Awake();
			mathModel = new LadyOfEgyptMathClass();
			Init();
		}

		void OnDestroy()
		{
			if (pCelebrations != null)
				pCelebrations.Destroy();
		}

		public LadyOfEgyptMathClass GetLadyOfEgyptMathClass()
		{
			return (LadyOfEgyptMathClass)mathModel;
		}

		public override void AddInitAssetBundlesMethods()
		{
			pAssetMap_LadyOfEgypt = new LadyOfEgyptAssetMap(new Atlas());
			InitCoroutineQueue.Add(pAssetMap_LadyOfEgypt.LoadAssets());
			base.AddInitAssetBundlesMethods();
		}

		/// <summary>
		/// The asset map holds no paylines; they ship beside the math file.
		/// </summary>
		public override void InitAllOtherAssets()
		{
			base.InitAllOtherAssets();
			animatingSymbols = pAssetMap_LadyOfEgypt.pAnims_Main;
			m_Paylines = new PaylineConfigData(Resources.Load<TextAsset>("LadyOfEgypt/LadyOfEgyptPaylineConfig").text);
			pCelebrations = new HydraSlotCelebrations(!CONFIG_usingCredits);
		}

		protected override MathLoader GetMathLoader()
		{
			return pAssetMap_LadyOfEgypt.mathLoader_LoE;
		}

		protected override PaylineConfigData GetPaylineConfig()
		{
			return m_Paylines;
		}

		public override void InitSymbolPays()
		{
			base.InitSymbolPays();
			LadyOfEgyptMathClass model = GetLadyOfEgyptMathClass();
			AddSymbolPay(LadyOfEgyptSlotEnums.SYMBOL_BONUS, model.GetScatterPay(1), model.GetScatterPay(2), model.GetScatterPay(3), model.GetScatterPay(4), model.GetScatterPay(5));
		}

		public override int GetScatterSymbol()
		{
			return LadyOfEgyptSlotEnums.SYMBOL_BONUS;
		}

		public override int GetNumberOfInitialFreeSpins(int nScatterSymbols)
		{
			return nScatterSymbols >= SCATTER_COUNT_FOR_FREE_SPINS ? FREE_SPINS_AWARDED : 0;
		}

		public override int GetNumberOfRetriggerFreeSpins(int nScatterSymbols)
		{
			return GetNumberOfInitialFreeSpins(nScatterSymbols);
		}

		/// <summary>
		/// Free spins are played on the free-spin reel set, one fewer left each.
		/// </summary>
		public override void SetAllReelsToSpin()
		{
			if (m_bDoingFreeSpins)
				m_iNumberOfFreeSpins--;
			SetReelSet(m_bDoingFreeSpins ? HydraSpeedSpinsMathModel.REEL_SET_FREE_SPINS : HydraSpeedSpinsMathModel.REEL_SET_MAIN);
			base.SetAllReelsToSpin();
		}

		/// <summary>
		/// The reels of the mask that are wild this spin (only the free-spin reel set has any).
		/// </summary>
		public int GetNumberOfWildReels()
		{
			if (iCurrentReelSet != HydraSpeedSpinsMathModel.REEL_SET_FREE_SPINS)
				return 0;
			int iCount = 0;
			for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
			{
				if (((GetLadyOfEgyptMathClass().GetWildReels() >> iReel) & 1) == 1)
					iCount++;
			}
			return iCount;
		}

		/// <summary>
		/// The lines, then the expanded pay of the wild reels and, with every reel wild, the
		/// progressive prize.
		/// </summary>
		public override void DoPaylinePayouts()
		{
			base.DoPaylinePayouts();
			int nWildReels = GetNumberOfWildReels();
			if (nWildReels == 0)
				return;
			AddFeaturePay("Expanded wilds pay ", GetLadyOfEgyptMathClass().GetExpandedPay(nWildReels) * GetTotalBetAmount(false));
			if (nWildReels == m_iNumberOfReels)
				AddFeaturePay("Progressive pays ", GetLadyOfEgyptMathClass().GetProgressivePrize() * (long)m_iBetPerLine);
		}

		void AddFeaturePay(string text, long lCredits)
		{
			if (lCredits <= 0)
				return;
			WinningLineInfo wli = new WinningLineInfo();
			wli.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			wli.AddWinningSymbol(LadyOfEgyptSlotEnums.SYMBOL_WILD);
			wli.winningSymbolCount = GetNumberOfWildReels();
			wli.creditsWon = lCredits;
			wli.text = text + PhantomSlotUtil.GetCreditsString(lCredits, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine);
			AddWinningLine(wli);
		}

		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			pCelebrations.Update();
			pCelebrations.DrawMainAreaCelebrations();
		}

		public override string GetSlotName()
		{
			return "LadyOfEgypt";
		}
	}
}
