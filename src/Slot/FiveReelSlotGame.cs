namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A slot with five reels of three visible rows: the reels and what they show, payline
	/// evaluation over them, and the drawing layers in order.
	/// </summary>
	public abstract partial class FiveReelSlotGame : SlotGame
	{
		public SlotReel[] slotReels;
		/// <summary>
		/// Indexed by symbol id: draws the symbol still or animating.
		/// </summary>
		public AnimatingTileMap[] animatingSymbols = new AnimatingTileMap[0];
		public PhantomSprite fiveOfAKindSprite;
		public PaylineRenderer paylineRenderer = new PaylineRenderer();
		public SymbolHighlighter highlighter = new SymbolHighlighter();
		public static int CONFIG_defaultBetPerLine = 1;
		/// <summary>
		/// How the reel plate is drawn: scaled and moved from its place (screen fractions).
		/// </summary>
		public static float reelPlateXScale = 1.0f;
		public static float reelPlateYScale = 1.0f;
		public static float reelPlateXOffset;
		public static float reelPlateYOffset;
		/// <summary>
		/// The reel whose anticipation shows, and its animation.
		/// </summary>
		public int anticipationReel;
		public AnimatingTileMap anticipationAnimatingTileMap = new AnimatingTileMap(null, 0, 0, 16, true);
		public PhantomTexture reelPlateDrawable;
		public PhantomTexture freeSpinReelPlateDrawable;
		/// <summary>
		/// The reels as SetSavedReels kept them.
		/// </summary>
		public SlotReel[] m_SavedReels;

		public virtual void InitPaylineRenderer()
		{
			paylineRenderer = new PaylineRenderer();
		}

		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			fiveOfAKindSprite = new PhantomSprite();
			fiveOfAKindSprite.SetFadeLevel(0.0f);
		}

		/// <summary>
		/// Each reel starts with a strip of one symbol; games give the real strips in InitReelProbs.
		/// </summary>
		public override void InitReels()
		{
			base.InitReels();
			slotReels = new SlotReel[m_iNumberOfReels];
			for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
			{
				slotReels[iReel] = new SlotReel(this, iReel);
				slotReels[iReel].InitReelStrip(new int[] { 0 }, 1);
			}
			SetSavedReels();
		}

		public override void UpdateReels()
		{
			UpdateOKToStopSpinningReels();
			for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
				slotReels[iReel].Update();
		}

		/// <summary>
		/// Lets each spinning reel land once its time is up; games hold reels back here.
		/// </summary>
		public virtual void UpdateOKToStopSpinningReels()
		{
			for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
				slotReels[iReel].SetOKToStopSpinning(true);
		}

		/// <summary>
		/// A random stop of the reel's strip.
		/// </summary>
		protected virtual int GetNewReelStop(int reel)
		{
			return UnityEngine.Random.Range(0, slotReels[reel].GetNumberOfStops());
		}

		public virtual bool IsReelLocked(int reel)
		{
			return false;
		}

		/// <summary>
		/// Puts the unlocked reels on their new stops at once, with no spin.
		/// </summary>
		protected virtual void InstaSpinReels(bool bNeedToBroadcastSpinStarted)
		{
			for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
			{
				if (!IsReelLocked(iReel))
					slotReels[iReel].SetReelPosition(bShouldNextSpinBeCheat ? iCheatSymbols[iReel] : GetNewReelStop(iReel));
			}
			bShouldNextSpinBeCheat = false;
		}

		public override bool OkayToDoSkillStop()
		{
			return CONFIG_enableSkillStops && m_eGameState == GameStates.SPINNING_REELS && !m_bDoingSkillStop;
		}

		/// <summary>
		/// Every spinning reel lands on its stop at the next update.
		/// </summary>
		public override void DoSkillStop()
		{
			m_bDoingSkillStop = true;
			for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
			{
				slotReels[iReel].bOKToStopSpinning = true;
				slotReels[iReel].fReelSpinEndTime = PhantomUtil.PhantomGetTimeMS();
			}
		}

		public override void SetSavedReels()
		{
			m_SavedReels = new SlotReel[m_iNumberOfReels];
			for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
			{
				m_SavedReels[iReel] = new SlotReel(this, iReel);
				CopyReel(slotReels[iReel], m_SavedReels[iReel]);
			}
		}

		public override void RestoreSavedReels()
		{
			if (m_SavedReels == null)
				return;
			for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
				CopyReel(m_SavedReels[iReel], slotReels[iReel]);
		}

		/// <summary>
		/// Strip, stop and the symbols shown (a cascade changes them without moving the stop).
		/// </summary>
		static void CopyReel(SlotReel from, SlotReel to)
		{
			to.InitReelStrip(from.reelStrip, from.iMaxReelStop);
			to.SetReelPosition(from.iReelPosition);
			System.Array.Copy(from.slotSymbolTypes, to.slotSymbolTypes, SlotReel.ROW_COUNT);
		}

		public void SetReelsToFadeIn(float fFadeLength)
		{
			for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
			{
				slotReels[iReel].iFadeState = ReelFadeStates.FADE_IN;
				slotReels[iReel].fFadeTimer = PhantomUtil.PhantomGetTimeMS();
				slotReels[iReel].fFadeLength = fFadeLength;
			}
		}

		public override bool AllReelsStopped()
		{
			for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
			{
				if (slotReels[iReel].bSpinning)
					return false;
			}
			return true;
		}

		//==========================================================================
		// What the reels show

		public virtual int GetSymbolImageIndex(int reel, int row)
		{
			return slotReels[reel].slotSymbolTypes[row];
		}

		/// <summary>
		/// How many times symbol shows in the visible rows of reel.
		/// </summary>
		public int GetNumberOfSymbolsOnReel(int reel, int symbol, bool bIncludeWilds)
		{
			int iCount = 0;
			for (int iRow = 1; iRow <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType); iRow++)
			{
				int iSymbol = GetSymbolImageIndex(reel, iRow);
				if (iSymbol == symbol || (bIncludeWilds && SymbolIsWild(iSymbol)))
					iCount++;
			}
			return iCount;
		}

		public int GetTotalNumberOfSymbolsOnReels(int symbol)
		{
			int iCount = 0;
			for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
				iCount += GetNumberOfSymbolsOnReel(iReel, symbol, false);
			return iCount;
		}

		/// <summary>
		/// The sprite tile that shows the symbol at reel, row while the reels cascade.
		/// </summary>
		public virtual int GetCascadeSymbolTile(int reel, int row)
		{
			return GetSymbolImageIndex(reel, row);
		}

		/// <summary>
		/// Whether a winning line takes in the spot: a payline's winning run, or (with
		/// bSymbolsOfInterest) a marked symbol such as a paying scatter.
		/// </summary>
		public bool DoesAWinningPaylineTouchSymbolSpot(int reel, int row, bool bSymbolsOfInterest)
		{
			for (int i = 0; i < currentWinningLines.Size(); i++)
			{
				WinningLineInfo wli = currentWinningLines[i];
				if (wli.paylineIndex >= 0 && SlotUtilityFunctions.GetPaylineShape(wli.paylineIndex, m_eSlotType).paylineIndexes[reel] == row
					&& reel < wli.winningSymbolCount)
					return true;
				for (int j = 0; bSymbolsOfInterest && j < wli.symbolsOfInterest.Size(); j++)
				{
					if (wli.symbolsOfInterest[j].reel == reel && wli.symbolsOfInterest[j].row == row)
						return true;
				}
			}
			return false;
		}

		public void SetTriggeredBonusSymbolsToAnimate(WinningLineInfo line)
		{
			for (int i = 0; i < line.symbolsOfInterest.Size(); i++)
				slotReels[line.symbolsOfInterest[i].reel].SetSymbolToAnimate(line.symbolsOfInterest[i].row);
		}

		public virtual bool SymbolAnimatesOnSecondLayer(int symbol)
		{
			return false;
		}

		public override void SetAllSymbolsState(SymbolStates eState)
		{
			if (slotReels == null)
				return;
			for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
			{
				for (int iRow = 0; iRow < SlotReel.ROW_COUNT; iRow++)
					slotReels[iReel].slotSymbolAnimStates[iRow] = SymbolAnimStates.IDLE;
			}
		}

		/// <summary>
		/// Animates the symbols each winning line is made of: along its payline from the left, or
		/// the symbols it marks.
		/// </summary>
		public override void SetAllWinningSymbolsToAnimate()
		{
			for (int i = 0; i < currentWinningLines.Size(); i++)
			{
				WinningLineInfo wli = currentWinningLines[i];
				if (wli.paylineIndex >= 0)
				{
					int[] rows = SlotUtilityFunctions.GetPaylineShape(wli.paylineIndex, m_eSlotType).paylineIndexes;
					for (int iReel = 0; iReel < wli.winningSymbolCount && iReel < m_iNumberOfReels; iReel++)
						slotReels[iReel].slotSymbolAnimStates[rows[iReel]] = SymbolAnimStates.ANIMATING;
				}
				for (int j = 0; j < wli.symbolsOfInterest.Size(); j++)
					slotReels[wli.symbolsOfInterest[j].reel].slotSymbolAnimStates[wli.symbolsOfInterest[j].row] = SymbolAnimStates.ANIMATING;
			}
		}

		/// <summary>
		/// Evaluates each played payline: the symbols under its shape, left to right.
		/// </summary>
		public override void DoPaylinePayouts()
		{
			for (int iPayline = 0; iPayline < m_iPaylinesBetCount; iPayline++)
			{
				int[] rows = SlotUtilityFunctions.GetPaylineShape(iPayline, m_eSlotType).paylineIndexes;
				PhantomArrayList<int> paylineSymbols = new PhantomArrayList<int>();
				for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
					paylineSymbols.Add(GetSymbolImageIndex(iReel, rows[iReel]));
				SetPaylinePayout(paylineSymbols, iPayline);
			}
		}

		/// <summary>
		/// Pays the scatter symbol anywhere in view: its pay for the count times the total bet.
		/// </summary>
		public override void SetScatterPayout()
		{
			int iScatter = GetScatterSymbol();
			if (iScatter < 0)
				return;
			int iCount = GetTotalNumberOfSymbolsOnReels(iScatter);
			long iWin = GetSymbolPayout(iScatter, iCount) * GetTotalBetAmount(false);
			if (iWin <= 0)
				return;
			WinningLineInfo wli = new WinningLineInfo();
			wli.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			wli.AddWinningSymbol(iScatter);
			wli.winningSymbolCount = iCount;
			wli.creditsWon = iWin * GetMultiplierForPayout() * m_iPowerMultiplier;
			wli.text = "Scatter pays " + PhantomSlotUtil.GetCreditsString(wli.creditsWon, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine);
			for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
			{
				for (int iRow = 1; iRow <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType); iRow++)
				{
					if (GetSymbolImageIndex(iReel, iRow) == iScatter)
						wli.AddSymbolOfInterest(iReel, iRow);
				}
			}
			AddWinningLine(wli);
		}

		//==========================================================================
		// Drawing layers, back to front

		public override void RenderGame()
		{
			RenderReelPlateLayer();
			RenderCaseDenomination();
			RenderSlotCaseButtons();
			RenderReelPlateButtons();
			RenderPreSymbolLayer();
			RenderSymbolsLayer();
			RenderSavedSymbolsLayer();
			RenderSymbolOverlayLayer();
			RenderGameLogoAndInfoBanners();
			RenderPaylineLayer();
			RenderPaylineOverlayLayer();
			RenderCreditAndBetInformation();
			RenderDashboardInformationText();
			RenderSkittles();
			if (m_eRenderState == RenderStates.SHOWING_BONUS)
				RenderBonusRound();
			RenderGameOverlay();
			RenderPaycharts();
		}

		public virtual void RenderReelPlateLayer()
		{
		}

		public virtual void RenderCaseDenomination()
		{
		}

		public virtual void RenderSlotCaseButtons()
		{
		}

		public virtual void RenderReelPlateButtons()
		{
		}

		public virtual void RenderPreSymbolLayer()
		{
		}

		/// <summary>
		/// Draws every symbol of every reel still, inside the reels' clip rect.
		/// </summary>
		public virtual void RenderSymbolsLayer()
		{
			RenderTransform rTransform = new RenderTransform();
			DrawUtils.SetClipRect(SlotUtilityFunctions.GetSlotReelsClipRect(m_eSlotType));
			for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
			{
				for (int iRow = 0; iRow < SlotReel.ROW_COUNT; iRow++)
				{
					PhantomPoint mid = SlotUtilityFunctions.GetSymbolMidPosition(iReel, iRow, m_eSlotType);
					int iSymbol = slotReels[iReel].slotSymbolTypes[iRow];
					if (iSymbol < animatingSymbols.Length && animatingSymbols[iSymbol] != null)
						animatingSymbols[iSymbol].DrawMid(mid.x, mid.y + slotReels[iReel].fCurrentYOffset, false, rTransform);
				}
			}
			DrawUtils.UnSetClipRect();
		}

		public virtual void RenderSymbolAnimation(int symbolType, int reel, int row)
		{
		}

		public virtual void RenderSavedSymbolsLayer()
		{
		}

		public virtual void RenderSymbolOverlayLayer()
		{
		}

		public virtual void RenderGameLogoAndInfoBanners()
		{
		}

		public virtual void RenderPaylineLayer()
		{
			if (m_eGameState == GameStates.SHOWING_PAYOUTS && currentWinningLines.Size() > 0)
				paylineRenderer.DrawPayline(currentWinningLines[m_iCurrentWinningLineIndex]);
		}

		public virtual void RenderPaylineOverlayLayer()
		{
		}

		public virtual void RenderCreditAndBetInformation()
		{
		}

		public virtual void RenderDashboardInformationText()
		{
		}

		public virtual void RenderSkittles()
		{
		}

		public virtual void RenderGameOverlay()
		{
		}

		public virtual void RenderPaycharts()
		{
		}
	}
}
