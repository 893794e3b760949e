namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A five-reel OBDEREL slot with colossal symbols: reels spun to random (or cheat) stops, line
	/// pays that also read "any" combinations of symbols that count as one another, the count-up
	/// with its payout music, and the pay charts paged from outside.
	/// </summary>
	public abstract class OBDERELColossalReelsSlotGame : OBDERELFiveReelSlotGame
	{
		public static bool CONFIG_bUseChangeDenomButton = true;
		public static bool CONFIG_bDisplayColossalUI = true;
		public static bool CONFIG_bDisplayInvertedHeatMeter = false;

		//==========================================================================
		// Bonus symbols; -1 where a game has none

		public virtual int GetBonusSymbolTop()
		{
			return -1;
		}

		public virtual int GetBonusSymbolBottom()
		{
			return -1;
		}

		public virtual int GetColossalBonusSymbolTop()
		{
			return -1;
		}

		public virtual int GetColossalBonusSymbolBottom()
		{
			return -1;
		}

		//==========================================================================
		// Bets

		public int GetMaxBetPerLine()
		{
			return m_iMaxBetPerLine;
		}

		public long GetTotalBetAmount()
		{
			return GetTotalBetAmount(false);
		}

		//==========================================================================
		// Spinning

		public override void SetAllReelsToSpin()
		{
			SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount, m_iNumberOfPaylines, m_iBetPerLine, m_iMaxBetPerLine, GetTotalBetAmount(true), GetMaxBet(), m_bDoingFreeSpins || !PaidForSpin(), GetTotalFeatureBet(), m_iLinesPerBet));
			for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
			{
				int iStop = bShouldNextSpinBeCheat ? iCheatSymbols[iReel] : UnityEngine.Random.Range(0, slotReels[iReel].GetNumberOfStops());
				if (bInstaSpinsEnabled)
				{
					slotReels[iReel].SetReelPosition(iStop);
					HandleReelLandedEvent(iReel, 1);
				}
				else
				{
					slotReels[iReel].SpinReel(PhantomUtil.PhantomGetTimeMS() + iReel * 150.0f, GetReelSpinDuration(iReel), iStop, ReelSpinDirections.FORWARDS);
				}
			}
			bShouldNextSpinBeCheat = false;
		}

		//==========================================================================
		// Any pays: symbols that count as one another pay together

		public virtual bool SymbolCountsAsSymbol(int controlSymbol, int candidateSymbol)
		{
			return false;
		}

		/// <summary>
		/// Credits per line bet for count symbols counting as symbolType; 0 where none.
		/// </summary>
		public virtual int GetAnySymbolPay(int symbolType, int count)
		{
			return 0;
		}

		/// <summary>
		/// The rank reported for an any pay led by payingSymbolType; -1 where it has none.
		/// </summary>
		public virtual int GetAnyPaySymbolRank(int payingSymbolType)
		{
			return -1;
		}

		/// <summary>
		/// Pays one payline the better of two readings from the left, wilds standing in: a run of
		/// the line symbol, paid from the pay table, and a run of symbols that count as the line
		/// symbol, paid as an any pay.
		/// </summary>
		public override void SetPaylinePayout(PhantomArrayList<int> paylineSymbols, int payline)
		{
			int iLineSymbol = paylineSymbols[0];
			for (int i = 0; i < paylineSymbols.Size() && SymbolIsWild(iLineSymbol); i++)
				iLineSymbol = paylineSymbols[i];

			int iMatch = 0;
			int iAnyMatch = 0;
			bool bAnyRun = true;
			for (int i = 0; i < paylineSymbols.Size(); i++)
			{
				int iSymbol = paylineSymbols[i];
				bool bWild = SymbolIsWild(iSymbol) && WildsCountForSymbol(iLineSymbol);
				if (bAnyRun && (iSymbol == iLineSymbol || bWild || SymbolCountsAsSymbol(iLineSymbol, iSymbol)))
					iAnyMatch++;
				else
					bAnyRun = false;
				if (iMatch == i && (iSymbol == iLineSymbol || bWild))
					iMatch++;
			}

			long iLineWin = GetSymbolPayout(iLineSymbol, iMatch) * m_iBetPerLine * GetMultiplierForPayline(payline);
			long iAnyWin = (long)GetAnySymbolPay(iLineSymbol, iAnyMatch) * m_iBetPerLine * GetMultiplierForPayline(payline);
			if (iLineWin <= 0 && iAnyWin <= 0)
				return;

			WinningLineInfo wli = new WinningLineInfo();
			wli.winningLineType = WinningLineTypes.NORMAL_PAYLINE;
			wli.paylineIndex = payline;
			int iRank;
			if (iAnyWin > iLineWin)
			{
				wli.winningSymbolCount = iAnyMatch;
				wli.creditsWon = iAnyWin * GetMultiplierForPayout() * m_iPowerMultiplier;
				iRank = GetAnyPaySymbolRank(iLineSymbol);
			}
			else
			{
				wli.winningSymbolCount = iMatch;
				wli.creditsWon = iLineWin * GetMultiplierForPayout() * m_iPowerMultiplier;
				iRank = iLineSymbol < iSymbolRank.Length ? iSymbolRank[iLineSymbol] : -1;
			}
			for (int i = 0; i < wli.winningSymbolCount; i++)
				wli.AddWinningSymbol(paylineSymbols[i]);
			wli.text = GetLinePayText(payline + 1, wli.creditsWon);
			wli.payboxColor = SlotUtilityFunctions.GetPaylineColor(payline, m_eSlotType, m_iNumberOfPaylines);
			SlotEventDispatcher.Broadcast(new SlotEventLinePay(iRank, wli.winningSymbolCount, m_bDoingFreeSpins));
			AddWinningLine(wli);
		}

		//==========================================================================
		// Count-up

		/// <summary>
		/// The count-up starts with its payout sound, which sets how it runs.
		/// </summary>
		public override void StartCountup()
		{
			m_bShownAllWinningPaylines = false;
			base.StartCountup();
			if (m_i64CreditsToPayout > 0)
				PlayPayingOutSound();
		}

		/// <summary>
		/// While payouts show, the count-up runs through UpdatePayingOutState; the credits it pays
		/// go on to the dashboard.
		/// </summary>
		public override void UpdateGame()
		{
			if (m_eGameState != GameStates.SHOWING_PAYOUTS)
			{
				base.UpdateGame();
				return;
			}
			long iCredits = m_iCredits;
			UpdatePayingOutState();
			if (m_iCredits != iCredits)
				BroadcastDashInfo();
			if (currentWinningLines.Size() > 1 && PhantomUtil.PhantomGetTimeMS() - m_fPaylineChangedTimer >= WINNING_LINE_SHOW_TIME)
				AdvanceWinningLines();
		}

		/// <summary>
		/// Pays a share of what is left each frame; the payout music stops with the last credit.
		/// </summary>
		public override void UpdatePayingOutState()
		{
			if (m_i64CreditsToPayout <= 0)
				return;
			PayCredits(System.Math.Max(1, m_i64CreditsToPayout / COUNTUP_DIVISOR));
			if (m_i64CreditsToPayout == 0)
				StopCreditCounterLoop();
		}

		/// <summary>
		/// A play press while the win still counts up pays the rest at once.
		/// </summary>
		public override void DoPlayRepeatBet()
		{
			if (m_eGameState == GameStates.SHOWING_PAYOUTS && m_i64CreditsToPayout > 0)
			{
				AwardRemainingCredits();
				BroadcastDashInfo();
				return;
			}
			base.DoPlayRepeatBet();
		}

		public override void AwardRemainingCredits()
		{
			StopCreditCounterLoop();
			PayCredits(m_i64CreditsToPayout);
		}

		public override void StopCreditCounterLoop()
		{
			StopCreditCounterLoop(false);
		}

		/// <summary>
		/// Stops the payout music, unless only pausing the count-up.
		/// </summary>
		public override void StopCreditCounterLoop(bool bPauseCreditCounterLoop)
		{
			if (!bPauseCreditCounterLoop)
				payoutMusic.Stop();
		}

		//==========================================================================
		// Pay charts

		/// <summary>
		/// Opens the pay charts at the first page while bets may be placed, or turns to the next
		/// page when they are open.
		/// </summary>
		public override void DoShowNextPaychart()
		{
			if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
				FireAction(SlotActions.SHOW_NEXT_PAYCHART);
			else if (m_eRenderState == RenderStates.SHOWING_NO_BONUS && OkToShowOrChangePaychart())
				FireAction(SlotActions.SHOW_PAYCHART);
		}

		public override void DoShowPreviousPaychart()
		{
			if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
				FireAction(SlotActions.SHOW_PREVIOUS_PAYCHART);
		}

		public virtual void DoClosePaycharts()
		{
			if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
				FireAction(SlotActions.CLOSE_PAYCHARTS);
		}
	}
}
