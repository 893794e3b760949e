namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// A slot of the Hydra framework on the OBDEREL dashboard: its reels come in reel sets built
	/// from the math model's strips, the math model picks the stops and turns strip entries
	/// (clumps) into symbols, and the paylines come from the game's payline config. Games create
	/// their math model (before Init) and asset maps, and hand over the math file and paylines.
	/// </summary>
	public abstract class HydraReelSlotGame : OBDERELFiveReelSlotGame
	{
		public static bool CONFIG_DashboardControlsPaycharts = false;
		public static bool CONFIG_ShouldRenderGameBehindPaycharts = false;

		public HydraPhantomMathModel mathModel;
		public HydraBaseAssetMap assetMap_HydraBase;
		public PhantomArrayList<HydraReelSet> pListReelSets = new PhantomArrayList<HydraReelSet>();
		public int iCurrentReelSet;
		/// <summary>
		/// Visible rows of each reel (rows 1 to iNumberOfRows).
		/// </summary>
		public int iNumberOfRows = 3;
		public HydraInfotext pInfoText;

		//==========================================================================
		// Start-up

		public override void AddInitAssetBundlesMethods()
		{
			assetMap_HydraBase = new HydraBaseAssetMap(new Atlas());
			InitCoroutineQueue.Add(assetMap_HydraBase.LoadAssets());
			base.AddInitAssetBundlesMethods();
		}

		/// <summary>
		/// The math file is read and the reel sets built from it before the sprites, so a game can
		/// lay its sprites out on its reels.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			mathModel.LoadMath(GetMathLoader());
			InitReels();
		}

		public override void InitButtons()
		{
			base.InitButtons();
			InitDashboard();
		}

		protected virtual void InitDashboard()
		{
		}

		public virtual void InitInfotexts()
		{
			pInfoText = new HydraInfotext();
		}

		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			m_iNumberOfPaylines = GetPaylineConfig().GetNumberOfPaylines();
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			InitInfotexts();
		}

		protected abstract MathLoader GetMathLoader();

		protected abstract PaylineConfigData GetPaylineConfig();

		/// <summary>
		/// The rect of a reel on screen; by default the reels share the reel plate evenly.
		/// </summary>
		protected virtual PhantomRect GetReelRect(int iReelSetId, int iReel, int iNumReels)
		{
			PhantomRect plate = SlotUtilityFunctions.GetSlotReelsClipRect(m_eSlotType);
			return new PhantomRect(plate.x + iReel * plate.w / iNumReels, plate.y, plate.w / iNumReels, plate.h);
		}

		protected virtual SlotReel CreateReel(int iReelSetId, int iReel)
		{
			return new SlotReel(this, iReel);
		}

		/// <summary>
		/// One reel set per reel set of the math model, each reel on its strip; the first is shown.
		/// </summary>
		public override void InitReels()
		{
			pListReelSets.Clear();
			for (int iSet = 0; iSet < mathModel.GetNumberOfReelSets(); iSet++)
			{
				int iNumReels = mathModel.GetNumberOfReels(iSet);
				SlotReel[] reels = new SlotReel[iNumReels];
				PhantomRect[] rects = new PhantomRect[iNumReels];
				for (int iReel = 0; iReel < iNumReels; iReel++)
				{
					int[] strip = mathModel.GetReelStrip(iSet, iReel);
					reels[iReel] = CreateReel(iSet, iReel);
					reels[iReel].InitReelStrip(strip, strip.Length);
					rects[iReel] = GetReelRect(iSet, iReel, iNumReels);
				}
				pListReelSets.Add(new HydraReelSet(iSet, reels, rects, iNumberOfRows));
			}
			SetReelSet(0);
		}

		public void SetReelSet(int iReelSetId)
		{
			iCurrentReelSet = iReelSetId;
			slotReels = pListReelSets.At(iReelSetId).reels;
			m_iNumberOfReels = slotReels.Length;
		}

		public PhantomRect GetClipRectForReel(int iReelSetId, int iReel)
		{
			return pListReelSets.At(iReelSetId).GetClipRectForReel(iReel);
		}

		public PhantomRect GetReelPlateDrawRect()
		{
			return pListReelSets.At(iCurrentReelSet).GetClipRect();
		}

		//==========================================================================
		// Spins

		/// <summary>
		/// Tells the math model the spin has started and spins each reel to the stop it picks (or
		/// to the cheat stops).
		/// </summary>
		public override void SetAllReelsToSpin()
		{
			SlotEventSpinStarted e = new SlotEventSpinStarted(m_iPaylinesBetCount, m_iNumberOfPaylines, m_iBetPerLine, m_iMaxBetPerLine, GetTotalBetAmount(true), GetMaxBet(), m_bDoingFreeSpins || !PaidForSpin(), GetTotalFeatureBet(), m_iLinesPerBet);
			SlotEventDispatcher.Broadcast(e);
			mathModel.HandleSpinStarted(e);
			float fNow = PhantomUtil.PhantomGetTimeMS();
			for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
			{
				// A Hydra stop is the top visible row's; the reel's position is the row above it.
				int iStop = bShouldNextSpinBeCheat ? iCheatSymbols[iReel] : mathModel.GetNextReelStop(iCurrentReelSet, iReel);
				slotReels[iReel].SpinReel(fNow, GetReelSpinDuration(iReel), (iStop + slotReels[iReel].iMaxReelStop - 1) % slotReels[iReel].iMaxReelStop, ReelSpinDirections.FORWARDS);
			}
			bShouldNextSpinBeCheat = false;
		}

		protected override void HandleAllReelsStopped()
		{
			mathModel.HandleSpinEnded(new SlotEvent(SlotEventTypes.SPIN_ENDED));
			base.HandleAllReelsStopped();
		}

		public override int GetSymbolImageIndex(int reel, int row)
		{
			return mathModel.GetSymbolForClump(slotReels[reel].slotSymbolTypes[row], iCurrentReelSet, reel);
		}

		//==========================================================================
		// Pays

		/// <summary>
		/// The winning paylines of the reels as they stand, paid by the math model.
		/// </summary>
		public PhantomArrayList<WinningLineInfo> GetPaylineWins()
		{
			PhantomArrayList<WinningLineInfo> wins = new PhantomArrayList<WinningLineInfo>();
			HydraReelSet reelSet = pListReelSets.At(iCurrentReelSet);
			for (int iPayline = 0; iPayline < m_iPaylinesBetCount; iPayline++)
			{
				int[] rows = GetPaylineConfig().GetPayline(iPayline);
				int[] symbols = new int[m_iNumberOfReels];
				for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
					symbols[iReel] = GetSymbolImageIndex(iReel, rows[iReel]);
				long lPay = mathModel.GetPayForLine(symbols, iPayline);
				if (lPay <= 0)
					continue;
				WinningLineInfo wli = new WinningLineInfo();
				wli.paylineIndex = iPayline;
				wli.winningSymbolCount = mathModel.GetWinningSymbolCount(symbols, lPay);
				wli.creditsWon = lPay * m_iBetPerLine;
				wli.text = GetLinePayText(iPayline + 1, wli.creditsWon);
				for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
				{
					wli.AddWinningSymbol(symbols[iReel]);
					wli.symbolsInPayline.Add(reelSet.GetSymbol(iReel, rows[iReel]));
				}
				wins.Add(wli);
			}
			return wins;
		}

		public override void DoPaylinePayouts()
		{
			if (!mathModel.bEvaluatePayoutsInMathModel)
			{
				base.DoPaylinePayouts();
				return;
			}
			foreach (WinningLineInfo wli in GetPaylineWins())
				AddWinningLine(wli);
		}

		public override void SetAllWinningSymbolsToAnimate()
		{
			foreach (WinningLineInfo wli in currentWinningLines)
			{
				if (wli.paylineIndex < 0)
					continue;
				int[] rows = GetPaylineConfig().GetPayline(wli.paylineIndex);
				for (int iReel = 0; iReel < wli.winningSymbolCount; iReel++)
					slotReels[iReel].slotSymbolAnimStates[rows[iReel]] = SymbolAnimStates.ANIMATING;
			}
		}

		//==========================================================================
		// Drawing

		public override void RenderSymbolsLayer()
		{
			HydraReelSet reelSet = pListReelSets.At(iCurrentReelSet);
			RenderTransform rTransform = new RenderTransform();
			DrawUtils.SetClipRect(reelSet.GetClipRect());
			for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
			{
				for (int iRow = 0; iRow < SlotReel.ROW_COUNT; iRow++)
				{
					PhantomPoint mid = reelSet.GetSymbol(iReel, iRow).GetMidPosition();
					int iSymbol = GetSymbolImageIndex(iReel, iRow);
					if (iSymbol < animatingSymbols.Length && animatingSymbols[iSymbol] != null)
						animatingSymbols[iSymbol].DrawMid(mid.x, mid.y + slotReels[iReel].fCurrentYOffset, false, rTransform);
				}
			}
			DrawUtils.UnSetClipRect();
		}

		public override void RenderGameLogoAndInfoBanners()
		{
			base.RenderGameLogoAndInfoBanners();
			pInfoText.Update();
			pInfoText.Draw();
		}
	}
}
