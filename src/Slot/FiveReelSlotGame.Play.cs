namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The plain five-reel play a game gets unless it overrides it: each reel spins to a random
	/// stop (or its cheat stop), a payline pays its left-to-right run of one symbol with wilds
	/// standing in, and scatters award free spins, played on the free-spin strips.
	/// </summary>
	public abstract partial class FiveReelSlotGame
	{
		bool m_bFreeSpinReelsSet;

		public virtual int GetNumberOfInitialFreeSpins(int nScatterSymbols)
		{
			return 0;
		}

		public virtual int GetNumberOfRetriggerFreeSpins(int nScatterSymbols)
		{
			return 0;
		}

		/// <summary>
		/// Takes the pays of a math model's table (symbol by 1 to 5 of a kind) into the game's.
		/// </summary>
		protected void AddSymbolPays(int[,] symbolPayTable)
		{
			for (int iSymbol = 0; iSymbol < symbolPayTable.GetLength(0); iSymbol++)
			{
				if (symbolPayTable[iSymbol, 0] != 0 || symbolPayTable[iSymbol, 1] != 0 || symbolPayTable[iSymbol, 2] != 0 || symbolPayTable[iSymbol, 3] != 0 || symbolPayTable[iSymbol, 4] != 0)
					AddSymbolPay(iSymbol, symbolPayTable[iSymbol, 0], symbolPayTable[iSymbol, 1], symbolPayTable[iSymbol, 2], symbolPayTable[iSymbol, 3], symbolPayTable[iSymbol, 4]);
			}
		}

		/// <summary>
		/// Puts the free-spin strips on the reels.
		/// </summary>
		public virtual void InitFreeSpinReelProbs()
		{
		}

		/// <summary>
		/// Before a spin: the free-spin strips when free spins have started, the base strips back
		/// when they have ended.
		/// </summary>
		public virtual void InitReelStripsForSpin()
		{
			if (m_bFreeSpinReelsSet == m_bDoingFreeSpins)
				return;
			m_bFreeSpinReelsSet = m_bDoingFreeSpins;
			if (m_bDoingFreeSpins)
				InitFreeSpinReelProbs();
			else
				InitReelProbs();
		}

		public override void SetAllReelsToSpin()
		{
			if (m_bDoingFreeSpins && !m_bFreeSpinCounted)
				m_iNumberOfFreeSpins--;
			InitReelStripsForSpin();
			SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount, m_iNumberOfPaylines, m_iBetPerLine, m_iMaxBetPerLine, GetTotalBetAmount(true), GetMaxBet(), !PaidForSpin(), GetTotalFeatureBet(), m_iLinesPerBet));
			for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
			{
				int iStop = bShouldNextSpinBeCheat ? iCheatSymbols[iReel] : UnityEngine.Random.Range(0, slotReels[iReel].GetNumberOfStops());
				slotReels[iReel].SpinReel(PhantomUtil.PhantomGetTimeMS() + iReel * 150.0f, GetReelSpinDuration(iReel), iStop, ReelSpinDirections.FORWARDS);
			}
			bShouldNextSpinBeCheat = false;
		}

		/// <summary>
		/// Pays the higher-paying of the line's run from the left (its first symbol that is not
		/// wild, wilds standing in) and its run of leading wilds paid as wilds.
		/// </summary>
		public override void SetPaylinePayout(PhantomArrayList<int> paylineSymbols, int payline)
		{
			int iSymbol = -1;
			int iCount = 0;
			int iWildCount = 0;
			for (int i = 0; i < paylineSymbols.Size(); i++)
			{
				int iLineSymbol = paylineSymbols[i];
				if (SymbolIsWild(iLineSymbol) && (iSymbol < 0 || WildsCountForSymbol(iSymbol)))
				{
					if (iSymbol < 0)
						iWildCount++;
				}
				else if (iSymbol < 0 && (iCount == 0 || WildsCountForSymbol(iLineSymbol)))
					iSymbol = iLineSymbol;
				else if (iLineSymbol != iSymbol)
					break;
				iCount++;
			}
			long iSymbolPay = iSymbol < 0 ? 0 : GetSymbolPayout(iSymbol, iCount);
			long iWildPay = iWildCount > 0 ? GetSymbolPayout(GetWildSymbol(), iWildCount) : 0;
			WinningLineInfo wli = new WinningLineInfo();
			wli.paylineIndex = payline;
			if (iWildPay > iSymbolPay)
			{
				wli.AddWinningSymbol(GetWildSymbol());
				wli.winningSymbolCount = iWildCount;
				iSymbolPay = iWildPay;
			}
			else
			{
				wli.AddWinningSymbol(iSymbol);
				wli.winningSymbolCount = iCount;
			}
			if (iSymbolPay <= 0)
				return;
			wli.creditsWon = iSymbolPay * m_iBetPerLine * GetMultiplierForPayline(payline) * GetMultiplierForPayout() * GetWildMultiplier(paylineSymbols, wli.winningSymbolCount);
			wli.text = GetLinePayText(payline + 1, wli.creditsWon);
			AddWinningLine(wli);
		}

		/// <summary>
		/// Pays the spin, then counts its scatters: outside free spins they may start them, inside
		/// they may add more; free spins end after the last one has paid.
		/// </summary>
		public override void StartCountup()
		{
			bool bFreeSpin = m_bDoingFreeSpins;
			bool bRound = PlayingPayoutTasksRound();
			base.StartCountup();
			if (bFreeSpin && !m_bFreeSpinsTriggered)
				m_i64FreeSpinWinAmount += GetTotalWinAmount();
			// A round of the payout tasks counts its own free spins.
			if (bRound)
				return;
			int nScatters = GetTotalNumberOfSymbolsOnReels(GetScatterSymbol());
			if (!bFreeSpin)
			{
				m_iNumberOfFreeSpins = GetNumberOfInitialFreeSpins(nScatters);
				m_i64FreeSpinWinAmount = 0;
				m_bDoingFreeSpins = m_iNumberOfFreeSpins > 0;
				return;
			}
			m_iNumberOfFreeSpins += GetNumberOfRetriggerFreeSpins(nScatters);
			if (m_iNumberOfFreeSpins <= 0)
				TransitionOutOfFreeSpins();
		}
	}
}
