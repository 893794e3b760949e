using UnityEngine;

namespace RENNOTIA.Foundation.Slot.CrystalForest
{
	public partial class CrystalForestSlotGame : OBDERELFiveReelSlotGame
	{
		/// <summary>
		/// Free spins awarded for a run of 4, 5, 6, 7 and 8 or more collapses.
		/// </summary>
		protected static int[] FREE_SPINS_FOR_RUN = { 7, 10, 15, 25, 50 };
		protected const int MIN_COLLAPSES_FOR_FREE_SPINS = 4;

		/// <summary>
		/// The lines each step of the running cascade paid; they pay together when it ends.
		/// </summary>
		protected PhantomArrayList<WinningLineInfo> m_CascadeWinningLines = new PhantomArrayList<WinningLineInfo>();

		public override string GetSlotName()
		{
			return "CrystalForest";
		}

		/// <summary>
		/// The meter, message and bonus fonts (blank: the bundle's font sheets are not read).
		/// </summary>
		public override void InitPhantomFonts()
		{
			base.InitPhantomFonts();
			m_pMeterFontScaledHORZ = new PhantomFont();
			m_pPlaysLeftFontSCALED = new PhantomFont();
			m_pBonusTriggerFont = new PhantomFont();
			m_pBonusCreditsWonFont = new PhantomFont();
			m_pCrystalForestMessageFont = new PhantomFont();
			pFont_MeterFontsUpdated = new PhantomFont();
		}

		/// <summary>
		/// The base game's strips, each at a random stop.
		/// </summary>
		public override void InitReelProbs()
		{
			base.InitReelProbs();
			SetReelStrips(false);
		}

		public override void InitFreeSpinReelProbs()
		{
			base.InitFreeSpinReelProbs();
			SetReelStrips(true);
		}

		void SetReelStrips(bool bFreeSpins)
		{
			for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
			{
				int[] strip = mathModel.GetReelStrip(iReel, bFreeSpins);
				slotReels[iReel].InitReelStrip(strip, strip.Length);
				slotReels[iReel].SetReelPosition(Random.Range(0, strip.Length));
			}
		}

		/// <summary>
		/// The wild of the strips in play: the free-spin wild in free spins.
		/// </summary>
		public override int GetWildSymbol()
		{
			return m_bDoingFreeSpins ? CRYSTAL_FOREST_SYMBOL_FS_WILD : CRYSTAL_FOREST_SYMBOL_WILD;
		}

		public override bool SymbolIsWild(int symbol)
		{
			return symbol == CRYSTAL_FOREST_SYMBOL_WILD || symbol == CRYSTAL_FOREST_SYMBOL_FS_WILD;
		}

		/// <summary>
		/// The jackpot and the five characters, in the base game and in free spins.
		/// </summary>
		public bool SymbolIsHighPay(int symbol)
		{
			return symbol % BASE_SYMBOL_COUNT <= CRYSTAL_FOREST_SYMBOL_UNICORN;
		}

		/// <summary>
		/// The reel screen as the base game draws it, for the cascade steps.
		/// </summary>
		public void RenderReelStuff()
		{
			RenderReelPlateLayer();
			RenderCaseDenomination();
			RenderGameLogoAndInfoBanners();
			RenderSlotCaseButtons();
			RenderPreSymbolLayer();
			RenderSymbolsLayer();
			RenderSavedSymbolsLayer();
			RenderSymbolOverlayLayer();
			RenderPaylineLayer();
			RenderPaylineOverlayLayer();
			RenderCreditAndBetInformation();
			RenderDashboardInformationText();
			RenderSkittles();
			RenderGameOverlay();
		}

		//==========================================================================
		// Cascades: a winning spin shows its win (bonus 2), then each step (bonus 3) removes the
		// winning symbols, drops the rest and refills from the strip above; a refill that wins
		// again queues the next step. A run of 4 or more steps awards free spins (bonus 1), or
		// in free spins more of them (bonus 4).

		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> pQueue)
		{
			iConsecutiveCollapse = 0;
			m_CascadeWinningLines.Clear();
			ClearWinningLines();
			DoPaylinePayouts();
			if (GetTotalWinAmount() > 0)
			{
				BonusInformation setupCascade = NewCascadeBonus(CRYSTAL_FOREST_BONUS_SETUP_CASCADE);
				setupCascade.fTimeToShowTriggered = bInstaSpinsEnabled ? 10.0f : 1000.0f;
				for (int x = 0; x < m_iNumberOfReels; x++)
				{
					for (int y = 1; y <= 3; y++)
					{
						if (DoesAWinningPaylineTouchSymbolSpot(x, y, true))
							setupCascade.line.AddSymbolOfInterest(x, y);
					}
				}
				AddBonusToQueue(setupCascade, pQueue);
				QueueCascadeStep(pQueue);
			}
			ClearWinningLines();
		}

		BonusInformation NewCascadeBonus(int iBonusID)
		{
			BonusInformation bonus = new BonusInformation();
			bonus.eTaskType = BonusRoundTasks.BONUS;
			bonus.iUniqueID = iBonusID;
			bonus.fTimeToShowTriggered = 0;
			bonus.fTimeToTransitionOutOf = 0;
			bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			return bonus;
		}

		/// <summary>
		/// Keeps the lines the reels pay now and queues the step that removes their symbols.
		/// </summary>
		void QueueCascadeStep(PhantomArrayList<BonusInformation> pQueue)
		{
			for (int i = 0; i < currentWinningLines.Size(); i++)
				m_CascadeWinningLines.Add(currentWinningLines[i]);
			AddBonusToQueue(NewCascadeBonus(CRYSTAL_FOREST_BONUS_REMOVE_SYMBOLS), pQueue);
		}

		/// <summary>
		/// The refilled reels have settled: another win queues the next step; otherwise the run
		/// ends, its lines pay, and a long run awards free spins.
		/// </summary>
		void EndCascadeStep()
		{
			ClearWinningLines();
			DoPaylinePayouts();
			if (GetTotalWinAmount() > 0)
			{
				QueueCascadeStep(m_BonusQueue);
				ClearWinningLines();
				return;
			}
			if (cf_4th_trigger_siren4PhantomSample.IsPlaying())
				cf_4th_trigger_siren4PhantomSample.SetFadeOut(250.0f);
			if (iConsecutiveCollapse >= MIN_COLLAPSES_FOR_FREE_SPINS)
			{
				if (!m_bDoingFreeSpins)
				{
					BonusInformation freeSpins = NewCascadeBonus(CRYSTAL_FOREST_BONUS_INIT_FREE_SPINS);
					freeSpins.eTaskType = BonusRoundTasks.FREE_SPINS;
					freeSpins.iFreeSpinCount = FREE_SPINS_FOR_RUN[Mathf.Min(iConsecutiveCollapse, 8) - MIN_COLLAPSES_FOR_FREE_SPINS];
					freeSpins.fTimeToShowTriggered = bInstaSpinsEnabled ? 10.0f : 2000.0f;
					AddBonusToQueue(freeSpins, m_BonusQueue);
				}
				else
				{
					BonusInformation retrigger = NewCascadeBonus(CRYSTAL_FOREST_BONUS_FREE_SPIN_RETRIGGER);
					retrigger.fTimeToShowTriggered = bInstaSpinsEnabled ? 10.0f : 750.0f;
					AddBonusToQueue(retrigger, m_BonusQueue);
				}
			}
			else
			{
				iConsecutiveCollapse = 0;
			}
			for (int i = 0; i < m_CascadeWinningLines.Size(); i++)
				AddWinningLine(m_CascadeWinningLines[i]);
			m_CascadeWinningLines.Clear();
		}

		public override void UpdateBonus()
		{
			base.UpdateBonus();
			switch (GetCurrentBonusID())
			{
			case CRYSTAL_FOREST_BONUS_SETUP_CASCADE:
				CheckPayoutStatus();
				break;
			case CRYSTAL_FOREST_BONUS_REMOVE_SYMBOLS:
				UpdateCascadeStep();
				break;
			case CRYSTAL_FOREST_BONUS_INIT_FREE_SPINS:
				if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer >= 3000.0f && m_pBonusTriggerFontSprite.ActionsComplete())
				{
					crystal_introPhantomSample.Stop();
					m_pTransitionButtonSprite.SetVisible(false);
					m_pTransitionBackgroundSprite.SetFadeLevel(0.0f);
					HideBonusTriggerMeter();
					CheckPayoutStatus();
				}
				break;
			case CRYSTAL_FOREST_BONUS_FREE_SPIN_RETRIGGER:
				if (m_pBonusTriggerFontSprite.ActionsComplete() && m_pRetriggerSprite.ActionsComplete())
				{
					m_pMoreCreditsWonButtonSprite.SetVisible(false);
					m_pRetriggerSprite.SetVisible(false);
					HideBonusTriggerMeter();
					CheckPayoutStatus();
				}
				break;
			}
		}

		void HideBonusTriggerMeter()
		{
			m_pBonusTriggerFontSprite.SetFadeLevel(0.0f);
			for (int i = 0; i < 8; i++)
			{
				m_pBonusMeterTilesSprite[i].ClearActionsQueue();
				m_pBonusMeterTilesSprite[i].SetFadeLevel(0.0f);
			}
		}

		/// <summary>
		/// Once the explosions and fades of InitBonus have played: the kept symbols drop into
		/// the gaps below them and the gaps left at the top refill from the strip above the top
		/// row (the stop moves up by one for each), and when they have landed the step ends.
		/// </summary>
		void UpdateCascadeStep()
		{
			for (int x = 0; x < 5; x++)
			{
				for (int y = 0; y < 3; y++)
				{
					if (!m_pCascadeSymbolSprite[x, y].ActionsComplete() || !pSprite_RegExplosionOverlay[x, y + 1].ActionsComplete())
						return;
				}
			}
			if (bCollapsedSymbols)
			{
				bCollapsedSymbols = false;
				bDoingCollapseSymbolSwitch = false;
				EndCascadeStep();
				CheckPayoutStatus();
				return;
			}
			bCollapsedSymbols = true;
			bDoingCollapseSymbolSwitch = true;
			float fNow = PhantomUtil.PhantomGetTimeMS();
			for (int x = 0; x < 5; x++)
			{
				SlotReel reel = slotReels[x];
				int[] newSymbols = new int[4];
				int iRow = 3;
				for (int y = 2; y >= 0; y--)
				{
					if (m_pCascadeSymbolSprite[x, y].GetFadeLevel() == 1.0f)
					{
						newSymbols[iRow] = reel.GetReelSymbol(y + 1);
						DropCascadeSprite(m_pCascadeSymbolSprite[x, y], x, iRow, fNow);
						iRow--;
					}
				}
				int iRefills = 0;
				for (int y = 2; y >= 0; y--)
				{
					if (m_pCascadeSymbolSprite[x, y].GetFadeLevel() != 1.0f)
					{
						newSymbols[iRow] = reel.reelStrip[WrapStop(reel, reel.iReelPosition - iRefills)];
						m_pCascadeSymbolSprite[x, y].SetCurrentTile(newSymbols[iRow]);
						m_pCascadeSymbolSprite[x, y].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(x, 0, m_eSlotType).x, -0.15f - 0.25f * iRefills);
						m_pCascadeSymbolSprite[x, y].SetFadeLevel(1.0f);
						DropCascadeSprite(m_pCascadeSymbolSprite[x, y], x, iRow, fNow);
						iRow--;
						iRefills++;
					}
				}
				reel.iReelPosition = WrapStop(reel, reel.iReelPosition - iRefills);
				reel.SetSymbolType(0, reel.reelStrip[reel.iReelPosition]);
				for (int y = 1; y <= 3; y++)
					reel.SetSymbolType(y, newSymbols[y]);
			}
		}

		static int WrapStop(SlotReel reel, int stop)
		{
			return (stop % reel.iMaxReelStop + reel.iMaxReelStop) % reel.iMaxReelStop;
		}

		void DropCascadeSprite(PhantomSprite sprite, int reel, int row, float fNow)
		{
			PhantomPoint target = SlotUtilityFunctions.GetSymbolMidPosition(reel, row, m_eSlotType);
			if (bInstaSpinsEnabled)
				sprite.SetMidPosition(target);
			else
				sprite.QueueMove(fNow, target, 400.0f);
		}
	}
}
