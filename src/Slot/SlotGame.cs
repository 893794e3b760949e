using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A slot machine game: starting up through its init hooks, the game flow (placing bets,
	/// spinning, the bonus queue, payouts with a credit count-up), bets and credits, and the pay
	/// table. Games override the hooks; the reels and the dashboard come from the classes below it.
	/// </summary>
	public abstract class SlotGame : PhantomGame
	{
		public static bool CONFIG_usingCredits = true;
		/// <summary>
		/// Whether a play press while the reels spin stops them at once.
		/// </summary>
		public static bool CONFIG_enableSkillStops = false;

		/// <summary>
		/// Time each winning line is shown before the next one (ms).
		/// </summary>
		protected const float WINNING_LINE_SHOW_TIME = 2000.0f;
		/// <summary>
		/// The count-up pays this share of what is left each frame (at least one credit).
		/// </summary>
		protected const long COUNTUP_DIVISOR = 20;
		/// <summary>
		/// Pause between one free spin's pay and the next free spin (ms).
		/// </summary>
		protected const float FREE_SPIN_DELAY = 1000.0f;

		//==========================================================================
		// Bets and credits

		public SlotTypes m_eSlotType = SlotTypes.OBDEREL_5X3;
		public Denominations m_eCurrentDenomination = Denominations.ONE_CENT;
		public int m_iBetPerLine = 1;
		public int m_iMaxBetPerLine = 10;
		public int m_iPaylinesBetCount = 20;
		public int m_iNumberOfPaylines = 20;
		public int m_iLinesPerBet = 1;
		public int m_iNumberOfReels = 5;
		public long m_iCredits;
		public long m_iWinAmount;
		public int m_iPowerMultiplier = 1;
		public bool m_bShowingSolidPaylines;
		public int m_iMaxRepeatPlayState;
		public bool m_bIncreasedPaylineBetCount;

		//==========================================================================
		// State

		public GameStates m_eGameState = GameStates.PLACING_BETS;
		public RenderStates m_eRenderState = RenderStates.SHOWING_NO_BONUS;
		public float m_fStateUpdateTimer;
		public bool m_bInitialized;
		public bool bInstaSpinsEnabled;
		public bool bShouldNextSpinBeCheat;
		public bool bDoingAnticipation;
		public bool bDreamWorld;
		public bool m_bDoingFreeSpins;
		public bool m_bDoingSkillStop;
		/// <summary>
		/// One reel stop per reel, used for the next spin when bShouldNextSpinBeCheat is set.
		/// </summary>
		public int[] iCheatSymbols = new int[5];
		public int m_iCurrentPaychartIndex;
		public const int PAYCHART_COUNT = 8;
		public int m_iNumberOfPaycharts = PAYCHART_COUNT;
		/// <summary>
		/// Symbols the game animates (its animatingSymbols are made for this many ids).
		/// </summary>
		public int animatingSymbolCount;
		public int m_iNumberOfSmallPaySounds;
		public int m_iNumberOfNormalPayCounterLoops;
		/// <summary>
		/// Version-control keyword text of the game's file; GetLastRevInfo reads the revision
		/// out of it.
		/// </summary>
		protected string revKeywordSubstitionIdString = string.Empty;

		//==========================================================================
		// Payouts

		public long m_i64CreditsToPayout;
		public long m_i64BonusWinAmount;
		public long m_i64FreeSpinWinAmount;
		public long m_iCreditCounterStartValue;
		public long m_iCreditCounterWinValue;
		public bool m_bPaidOutThisSpin;
		public PhantomArrayList<WinningLineInfo> currentWinningLines = new PhantomArrayList<WinningLineInfo>();
		/// <summary>
		/// The winning line being shown; -1 while there is none.
		/// </summary>
		public int m_iCurrentWinningLineIndex = -1;
		public bool m_bShownAllWinningPaylines;
		public bool m_bChangedPaylines;
		public bool m_bShouldDoFreeSpinMusicFadeIn;
		public float m_fPaylineChangedTimer;
		/// <summary>
		/// Time each winning line is shown now (ms).
		/// </summary>
		public float m_fPaylineCycleRate = WINNING_LINE_SHOW_TIME;
		public float m_fCreditPaidOutTimer;
		public float m_fCreditCounterStartTime;
		public float m_fFreeSpinsMusicFadeInDelay;
		public float m_fFreeSpinsMusicFadeInTimer;
		public bool bShowingBigWin;
		public float bigWinTimer;
		public bool bigWinSoundDone;
		public PhantomSample bigWinSound = new PhantomSample();

		//==========================================================================
		// Free spins: the spins still to play, the round's win (the tally) and which bonus
		// awarded them. m_bFreeSpinsTriggered holds a round a bonus has won but not started yet;
		// m_bTransitioningOutOfFreeSpins is set while the round's end shows.

		/// <summary>
		/// Free spins still to play.
		/// </summary>
		public int m_iNumberOfFreeSpins;
		public int m_iLastFreeSpinsID;
		public bool m_bFreeSpinsTriggered;
		public bool m_bTransitioningOutOfFreeSpins;
		public int m_iFreeSpinRoundsPlayed;
		public PhantomSample m_pSampleFreeSpinMusic;
		public PhantomSample spinMusic;
		public bool bShowingWinAnimation;
		public bool bWinAnimFirstLoop;
		public int currentWinAnimFrame;

		//==========================================================================
		// Pay table: pays for 1 to 5 of a kind, per symbol; ranks as reported in line pay events.

		protected Dictionary<int, int[]> symbolPays = new Dictionary<int, int[]>();
		public int[] iSymbolRank = new int[32];

		//==========================================================================
		// Bonus queue

		protected PhantomArrayList<BonusInformation> m_BonusQueue = new PhantomArrayList<BonusInformation>();
		protected BonusInformation m_CurrentBonus;
		/// <summary>
		/// The bonus being triggered, played or left is its last entry.
		/// </summary>
		protected PhantomArrayList<BonusInformation> m_CurrentBonusStack = new PhantomArrayList<BonusInformation>();

		//==========================================================================
		// Sessions and sounds

		public int m_iSpinCount;
		public int m_iWinningSpinCount;
		public long m_i64TotalBet;
		public long m_i64TotalWon;
		public PhantomSample m_pLineBetSound;
		/// <summary>
		/// Indexed by SoundTypes; entries a game leaves unset stay silent.
		/// </summary>
		public PhantomSample[] slotSoundEffects = new PhantomSample[Enum.GetValues(typeof(SoundTypes)).Length];
		public PhantomSample storyboardMusic;

		/// <summary>
		/// Coroutines run one after another before the init hooks (asset loading).
		/// </summary>
		public InitCoroutineList InitCoroutineQueue = new InitCoroutineList();

		//==========================================================================
		// Start-up

		/// <summary>
		/// Called by the controller: queues the asset coroutines and starts the init chain. The
		/// chain waits a frame first, so settings the controller makes after this call apply.
		/// </summary>
		public virtual void Init()
		{
			InitRevInfo();
			InitMathModel();
			AddInitAssetBundlesMethods();
			StartCoroutine(InitCoroutine());
		}

		public virtual void AddInitAssetBundlesMethods()
		{
		}

		IEnumerator InitCoroutine()
		{
			yield return null;
			InitPreAssetVariables();
			foreach (IEnumerator routine in InitCoroutineQueue)
				yield return StartCoroutine(routine);
			InitCoroutineQueue.Clear();

			InitPhantomTextures();
			InitPhantomTileMaps();
			InitAnimatingTileMaps();
			InitPhantomFonts();
			InitPhantomSprites();
			InitButtons();
			InitPhantomTexts();
			InitAllOtherAssets();
			InitPostAssetVariables();
			InitSymbolPays();
			InitReels();
			InitReelProbs();
			InitPhantomSpritesOnFocus();
			InitAnimatingTileMapsOnFocus();
			InitPhantomTextsOnFocus();

			m_iCredits = PlayerInfo.Credits;
			m_eGameState = GameStates.PLACING_BETS;
			m_bInitialized = true;
			BroadcastDashInfo();
		}

		protected virtual void InitRevInfo()
		{
		}

		/// <summary>
		/// The revision out of revKeywordSubstitionIdString ("$Id: file rev date ... $").
		/// </summary>
		public string GetLastRevInfo()
		{
			string[] words = revKeywordSubstitionIdString.Split(' ');
			return words.Length > 2 ? words[2] : string.Empty;
		}

		/// <summary>
		/// Games with a math model hand it their symbol ids here, before the assets load.
		/// </summary>
		public virtual void InitMathModel()
		{
		}

		public virtual void InitPreAssetVariables()
		{
		}

		public virtual void InitPhantomTextures()
		{
		}

		public virtual void InitPhantomTileMaps()
		{
		}

		public virtual void InitAnimatingTileMaps()
		{
		}

		public virtual void InitPhantomFonts()
		{
		}

		public virtual void InitPhantomSprites()
		{
		}

		public virtual void InitPhantomTexts()
		{
		}

		public virtual void InitButtons()
		{
		}

		public virtual void InitAllOtherAssets()
		{
		}

		public virtual void InitPostAssetVariables()
		{
		}

		public virtual void InitSymbolPays()
		{
			symbolPays.Clear();
		}

		public virtual void InitReels()
		{
		}

		public virtual void InitReelProbs()
		{
		}

		public virtual void InitPhantomSpritesOnFocus()
		{
		}

		public virtual void InitAnimatingTileMapsOnFocus()
		{
		}

		public virtual void InitPhantomTextsOnFocus()
		{
		}

		//==========================================================================
		// Frame loop

		protected virtual void Update()
		{
			if (!m_bInitialized)
				return;
			HandleInput();
			UpdateSlot();
			Draw();
		}

		/// <summary>
		/// Per frame: the reels turn, then the game flow moves on.
		/// </summary>
		public virtual void UpdateSlot()
		{
			UpdateReels();
			UpdateGame();
		}

		public virtual void HandleInput()
		{
		}

		public virtual void HandleCheatInput()
		{
		}

		public virtual void HandleBonusInput()
		{
		}

		/// <summary>
		/// Moves the game flow on: reels landing, the bonus trigger and the bonus, leaving it, and
		/// the count-up and winning-line cycling of payouts.
		/// </summary>
		public virtual void UpdateGame()
		{
			float fNow = PhantomUtil.PhantomGetTimeMS();
			if (m_bFreeSpinsTriggered && (m_eGameState == GameStates.PLACING_BETS || m_eGameState == GameStates.SHOWING_PAYOUTS))
				UpdateFreeSpins(fNow);
			switch (m_eGameState)
			{
			case GameStates.SPINNING_REELS:
				UpdateSpinningReelsState();
				break;
			case GameStates.SHOWING_BONUS_TRIGGERED:
				UpdateBonusTriggeredState();
				break;
			case GameStates.DOING_BONUS:
				UpdateBonus();
				break;
			case GameStates.TRANSITION_OUT_OF_BONUS:
				if (fNow - m_fStateUpdateTimer >= m_CurrentBonus.fTimeToTransitionOutOf)
					EndCurrentBonus();
				break;
			case GameStates.SHOWING_PAYOUTS:
				long iCredits = m_iCredits;
				UpdatePayingOutState();
				if (m_iCredits != iCredits)
					BroadcastDashInfo();
				if (currentWinningLines.Size() > 1 && fNow - m_fPaylineChangedTimer >= m_fPaylineCycleRate)
				{
					AdvanceWinningLines();
					m_fPaylineChangedTimer = fNow;
				}
				break;
			}
			if (m_bTransitioningOutOfFreeSpins)
			{
				UpdateTransitionOutOfFreeSpinMode();
				m_bTransitioningOutOfFreeSpins = m_bDoingFreeSpins;
			}
		}

		public virtual void UpdateReels()
		{
		}

		public virtual bool AllReelsStopped()
		{
			return true;
		}

		public virtual void UpdateSpinningReelsState()
		{
			if (AllReelsStopped())
				HandleAllReelsStopped();
		}

		/// <summary>
		/// All reels have landed: queued bonuses show their trigger first; otherwise the spin pays.
		/// </summary>
		protected virtual void HandleAllReelsStopped()
		{
			m_BonusQueue.Clear();
			AddPrePayBonusRoundsToQueue(m_BonusQueue);
			if (m_BonusQueue.Size() > 0)
				ShowNextBonusTriggered();
			else
				SetSlotToPayout(true, true, false);
		}

		protected virtual void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> pQueue)
		{
		}

		public void AddBonusToQueue(BonusInformation pBonusInfo, PhantomArrayList<BonusInformation> pQueue)
		{
			pQueue.Add(pBonusInfo);
		}

		protected void ShowNextBonusTriggered()
		{
			m_CurrentBonus = m_BonusQueue[0];
			m_BonusQueue.RemoveAt(0);
			m_CurrentBonusStack.Clear();
			m_CurrentBonusStack.Add(m_CurrentBonus);
			TriggerBonus();
		}

		/// <summary>
		/// Shows the current bonus as triggered; it starts after its fTimeToShowTriggered.
		/// </summary>
		public virtual void TriggerBonus()
		{
			m_eGameState = GameStates.SHOWING_BONUS_TRIGGERED;
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
			InitBonusTriggered();
		}

		public virtual void InitBonusTriggered()
		{
		}

		public virtual void UpdateBonusTriggeredState()
		{
			if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer >= GetCurrentBonus().fTimeToShowTriggered)
				StartCurrentBonus();
		}

		/// <summary>
		/// The id of the bonus being triggered, played or left; -1 when there is none.
		/// </summary>
		public int GetCurrentBonusID()
		{
			BonusInformation pBonus = GetCurrentBonus();
			return pBonus != null ? pBonus.iUniqueID : -1;
		}

		/// <summary>
		/// The bonus of the bonus queue being played, or else the innermost round on the stack.
		/// </summary>
		BonusInformation GetCurrentBonus()
		{
			if (m_CurrentBonus != null || m_CurrentBonusStack.Size() == 0)
				return m_CurrentBonus;
			return m_CurrentBonusStack.Last();
		}

		void StartCurrentBonus()
		{
			m_eGameState = GameStates.DOING_BONUS;
			m_eRenderState = RenderStates.SHOWING_BONUS;
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
			SlotEventDispatcher.Broadcast(new SlotEventBonusStarted(true));
			InitBonus();
		}

		public virtual void InitBonus()
		{
		}

		public virtual void UpdateBonus()
		{
		}

		public virtual void RenderBonusRound()
		{
		}

		/// <summary>
		/// Called when a bonus has finished: leaves it (after its transition time). Outside a bonus
		/// there is nothing left to pay out, so the game stays where it is.
		/// </summary>
		public virtual void CheckPayoutStatus()
		{
			if (m_eGameState == GameStates.DOING_BONUS)
			{
				m_eGameState = GameStates.TRANSITION_OUT_OF_BONUS;
				m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
			}
		}

		/// <summary>
		/// Leaves the bonus; what it won pays with the spin as its own winning line, which shows
		/// the symbols that triggered it.
		/// </summary>
		void EndCurrentBonus()
		{
			TransitionOutOfBonus();
			SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(m_i64BonusWinAmount));
			if (m_CurrentBonus.eTaskType == BonusRoundTasks.FREE_SPINS)
			{
				m_iNumberOfFreeSpins += m_CurrentBonus.iFreeSpinCount;
				m_iLastFreeSpinsID = m_CurrentBonus.iUniqueID;
				m_bFreeSpinsTriggered = true;
			}
			if (m_i64BonusWinAmount > 0)
			{
				WinningLineInfo wli = m_CurrentBonus.line;
				wli.paylineIndex = -1;
				wli.creditsWon = m_i64BonusWinAmount;
				wli.text = GetBonusPaidText(m_i64BonusWinAmount);
				AddWinningLine(wli);
			}
			m_CurrentBonus = null;
			m_CurrentBonusStack.Clear();
			if (m_BonusQueue.Size() > 0)
				ShowNextBonusTriggered();
			else
				SetSlotToPayout(true, true, false);
		}

		public virtual void TransitionOutOfBonus()
		{
			m_eRenderState = RenderStates.SHOWING_NO_BONUS;
		}

		//==========================================================================
		// Free spins

		/// <summary>
		/// A round of free spins a bonus has won starts once the spin that won it has paid and
		/// FREE_SPIN_DELAY has passed.
		/// </summary>
		void UpdateFreeSpins(float fNow)
		{
			if (m_i64CreditsToPayout > 0 || fNow - m_fStateUpdateTimer < FREE_SPIN_DELAY)
				return;
			m_bFreeSpinsTriggered = false;
			UpdateFreeSpinsTriggeredState();
		}

		/// <summary>
		/// Starts a won round of free spins: the base game's reels are kept, and the round's tally
		/// starts at nothing.
		/// </summary>
		public virtual void UpdateFreeSpinsTriggeredState()
		{
			SetAllSymbolsState(SymbolStates.IDLE);
			ClearWinningLines();
			SetSavedReels();
			m_i64FreeSpinWinAmount = 0;
			m_bDoingFreeSpins = true;
			SlotEventDispatcher.Broadcast(new SlotEvent(SlotEventTypes.FREE_SPINS_STARTED));
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
		}

		/// <summary>
		/// The last free spin is paying: the round's end shows (UpdateTransitionOutOfFreeSpinMode,
		/// now and then each frame) until it clears m_bDoingFreeSpins.
		/// </summary>
		public virtual void TransitionOutOfFreeSpins()
		{
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
			UpdateTransitionOutOfFreeSpinMode();
			m_bTransitioningOutOfFreeSpins = m_bDoingFreeSpins;
		}

		/// <summary>
		/// Ends the round at once; games that show its end wait here first.
		/// </summary>
		public virtual void UpdateTransitionOutOfFreeSpinMode()
		{
			m_bDoingFreeSpins = false;
			AdjustFreeSpinStats();
			SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsEnded(m_i64FreeSpinWinAmount, (int)m_eCurrentDenomination, bDreamWorld, m_iLastFreeSpinsID));
			CheckPayoutStatus();
		}

		public virtual void AdjustFreeSpinStats()
		{
			m_iFreeSpinRoundsPlayed++;
		}

		/// <summary>
		/// Keeps the reels as they stand, to be put back by RestoreSavedReels.
		/// </summary>
		public virtual void SetSavedReels()
		{
		}

		public virtual void RestoreSavedReels()
		{
		}

		//==========================================================================
		// Spinning

		public long GetTotalBetAmount(bool bIncludeFeatureBet)
		{
			return (long)m_iBetPerLine * m_iPaylinesBetCount + (bIncludeFeatureBet ? GetTotalFeatureBet() : 0);
		}

		public long GetMaxBet()
		{
			return (long)m_iMaxBetPerLine * m_iNumberOfPaylines;
		}

		public virtual long GetTotalFeatureBet()
		{
			return 0;
		}

		public virtual bool PaidForSpin()
		{
			return !m_bDoingFreeSpins;
		}

		/// <summary>
		/// Spins from placing bets or from showing payouts; while a win is still counting up the
		/// press pays the rest at once instead.
		/// </summary>
		public virtual void DoPlayRepeatBet()
		{
			if (m_eGameState == GameStates.SPINNING_REELS && OkayToDoSkillStop())
			{
				DoSkillStop();
				return;
			}
			if (m_eGameState != GameStates.PLACING_BETS && m_eGameState != GameStates.SHOWING_PAYOUTS)
				return;
			if (m_i64CreditsToPayout > 0)
			{
				PayCredits(m_i64CreditsToPayout);
				return;
			}
			// A round of free spins won or ending plays no spin.
			if (m_bFreeSpinsTriggered || m_bTransitioningOutOfFreeSpins)
				return;
			if (PaidForSpin())
			{
				if (m_iCredits < GetTotalBetAmount(true))
				{
					SlotEventDispatcher.Broadcast(new SlotEvent(SlotEventTypes.INSUFFICIENT_FUNDS_BET));
					return;
				}
				m_iCredits -= GetTotalBetAmount(true);
				m_i64TotalBet += GetTotalBetAmount(true);
				BroadcastDashInfo();
			}
			PreSpinCleanUp();
			m_eGameState = GameStates.SPINNING_REELS;
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
			SetAllReelsToSpin();
		}

		public virtual void PreSpinCleanUp()
		{
			currentWinningLines.Clear();
			m_iCurrentWinningLineIndex = -1;
			m_iWinAmount = 0;
			m_i64BonusWinAmount = 0;
			m_bPaidOutThisSpin = false;
			m_bDoingSkillStop = false;
			bShowingBigWin = false;
			bShowingWinAnimation = false;
			bDoingAnticipation = false;
			SetAllSymbolsState(SymbolStates.IDLE);
			ResetSpinBasedVariables();
		}

		public virtual void ResetSpinBasedVariables()
		{
		}

		public virtual void SetAllReelsToSpin()
		{
		}

		public virtual bool OkayToDoSkillStop()
		{
			return false;
		}

		public virtual void DoSkillStop()
		{
		}

		public virtual void SetAllSymbolsState(SymbolStates eState)
		{
		}

		public virtual void HandleReelLandedEvent(int reel, int row)
		{
			PlaySymbolLandingSound(reel, row);
		}

		public virtual void PlaySymbolLandingSound(int reel, int row)
		{
		}

		public virtual void DoReelAnticipation(int reel)
		{
			bDoingAnticipation = true;
		}

		public virtual float GetReelSpinDuration(int reel)
		{
			return 500.0f + reel * 250.0f;
		}

		//==========================================================================
		// Pay table and wins

		public void AddSymbolPay(int symbol, int pay1, int pay2, int pay3, int pay4, int pay5)
		{
			symbolPays[symbol] = new int[] { pay1, pay2, pay3, pay4, pay5 };
		}

		/// <summary>
		/// Credits per line bet for count of a kind; 0 for unknown symbols and counts.
		/// </summary>
		public long GetSymbolPayout(int symbol, int count)
		{
			int[] pays;
			if (count < 1 || !symbolPays.TryGetValue(symbol, out pays))
				return 0;
			return pays[Math.Min(count, pays.Length) - 1];
		}

		public virtual int GetMultiplierForPayline(int payline)
		{
			return 1;
		}

		public virtual int GetMultiplierForPayout()
		{
			return 1;
		}

		public virtual int GetWildMultiplier(PhantomArrayList<int> paylineSymbols, int winningSymbolCount)
		{
			return 1;
		}

		public virtual int GetWildSymbol()
		{
			return -1;
		}

		public virtual int GetScatterSymbol()
		{
			return -1;
		}

		public virtual int GetFreeSpinSymbol()
		{
			return -1;
		}

		public virtual int GetOnReelsSpecialSymbol()
		{
			return -1;
		}

		public virtual int GetJackpotPaySymbol()
		{
			return -1;
		}

		public virtual bool SymbolIsWild(int symbol)
		{
			return symbol >= 0 && symbol == GetWildSymbol();
		}

		/// <summary>
		/// Wilds stand in for every symbol but the scatter.
		/// </summary>
		public virtual bool WildsCountForSymbol(int symbol)
		{
			return symbol != GetScatterSymbol();
		}

		public virtual string GetLinePayText(int lineNumber, long credits)
		{
			return "Line " + lineNumber + " pays " + PhantomSlotUtil.GetCreditsString(credits, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine);
		}

		public virtual string GetBonusPaidText(long credits)
		{
			return "Bonus pays " + PhantomSlotUtil.GetCreditsString(credits, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine);
		}

		public virtual string GetFreeSpinsPaidText(long credits)
		{
			return "Free spins pay " + PhantomSlotUtil.GetCreditsString(credits, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine);
		}

		public void AddWinningLine(WinningLineInfo wli)
		{
			currentWinningLines.Add(wli);
		}

		public void ClearWinningLines()
		{
			currentWinningLines.Clear();
			m_iCurrentWinningLineIndex = -1;
		}

		/// <summary>
		/// What the spin pays: the sum of its winning lines.
		/// </summary>
		public long GetTotalWinAmount()
		{
			long iTotal = 0;
			for (int i = 0; i < currentWinningLines.Size(); i++)
				iTotal += currentWinningLines[i].creditsWon;
			return iTotal;
		}

		public virtual void DoPaylinePayouts()
		{
		}

		public virtual void SetPaylinePayout(PhantomArrayList<int> paylineSymbols, int payline)
		{
		}

		public virtual void SetScatterPayout()
		{
		}

		public virtual void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
		{
			m_bPaidOutThisSpin = true;
			if (bDoPaylinePayouts)
				DoPaylinePayouts();
			if (bDoScatterPayouts)
				SetScatterPayout();
			StartCountup();
		}

		/// <summary>
		/// Starts paying the spin's win: the credits count up from m_i64CreditsToPayout while the
		/// winning lines are shown in turn.
		/// </summary>
		public virtual void StartCountup()
		{
			long iWin = GetTotalWinAmount();
			SlotEventDispatcher.Broadcast(new SlotEventPayout(iWin, m_iNumberOfPaylines * m_iBetPerLine, (int)m_eCurrentDenomination, bDreamWorld, m_bDoingFreeSpins, PaidForSpin()));
			m_i64CreditsToPayout += iWin;
			if (iWin > 0)
				HandleWinningSpin();
			else
				HandleLosingSpin();
			// The dashboard's win animation plays from its first frame.
			bShowingWinAnimation = iWin > 0;
			bWinAnimFirstLoop = true;
			currentWinAnimFrame = 0;
			UpdateSessionStats(PaidForSpin());
			if (m_i64CreditsToPayout > 0 || currentWinningLines.Size() > 0)
			{
				m_eGameState = GameStates.SHOWING_PAYOUTS;
				m_iCurrentWinningLineIndex = 0;
				m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
				SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(currentWinningLines, m_iCurrentWinningLineIndex, false));
				SetAllWinningSymbolsToAnimate();
			}
			else
			{
				m_eGameState = GameStates.PLACING_BETS;
				CheckPayoutStatus();
			}
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
		}

		void UpdateCountup()
		{
			if (m_i64CreditsToPayout > 0)
				PayCredits(Math.Max(1, m_i64CreditsToPayout / COUNTUP_DIVISOR));
		}

		/// <summary>
		/// Each frame of showing payouts: counts the win up onto the credits.
		/// </summary>
		public virtual void UpdatePayingOutState()
		{
			UpdateCountup();
		}

		public virtual void UpdateFreeSpinsPayingOutState()
		{
		}

		/// <summary>
		/// Moves credits from the payout still owed onto the credit and win meters.
		/// </summary>
		protected void PayCredits(long amount)
		{
			m_i64CreditsToPayout -= amount;
			m_iCredits += amount;
			m_iWinAmount += amount;
			m_i64TotalWon += amount;
			m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
			BroadcastDashInfo();
		}

		public virtual void AdvanceWinningLines()
		{
			m_iCurrentWinningLineIndex++;
			if (m_iCurrentWinningLineIndex >= currentWinningLines.Size())
			{
				m_iCurrentWinningLineIndex = 0;
				m_bShownAllWinningPaylines = true;
			}
			m_bChangedPaylines = true;
			m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
			SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(currentWinningLines, m_iCurrentWinningLineIndex, m_bShownAllWinningPaylines));
		}

		public virtual void SetAllWinningSymbolsToAnimate()
		{
		}

		public virtual void RestartSymbolAnimations()
		{
		}

		public virtual void HandleWinningSpin()
		{
			m_iWinningSpinCount++;
		}

		public virtual void HandleLosingSpin()
		{
		}

		public virtual void UpdateSessionStats(bool bPaidForSpin)
		{
			if (bPaidForSpin)
				m_iSpinCount++;
		}

		/// <summary>
		/// Tells the dashboard and the player's record the credits in the machine.
		/// </summary>
		public void BroadcastDashInfo()
		{
			PlayerInfo.Credits = m_iCredits;
			SlotEventDispatcher.Broadcast(new SlotEventDashInfo(m_iCredits, m_eGameState == GameStates.PLACING_BETS || m_eGameState == GameStates.SHOWING_PAYOUTS, m_eRenderState != RenderStates.SHOWING_BONUS));
		}

		//==========================================================================
		// Bets and actions

		public virtual void FireAction(SlotActions eAction)
		{
			switch (eAction)
			{
			case SlotActions.PLAY_REPEAT_BET:
				DoPlayRepeatBet();
				break;
			case SlotActions.MAX_BET:
				DoMaxBet();
				break;
			case SlotActions.SHOW_PAYCHART:
				m_iCurrentPaychartIndex = 0;
				m_eRenderState = RenderStates.SHOWING_PAYCHARTS;
				break;
			case SlotActions.SHOW_PREVIOUS_PAYCHART:
				m_iCurrentPaychartIndex = (m_iCurrentPaychartIndex + m_iNumberOfPaycharts - 1) % m_iNumberOfPaycharts;
				break;
			case SlotActions.SHOW_NEXT_PAYCHART:
				m_iCurrentPaychartIndex = (m_iCurrentPaychartIndex + 1) % m_iNumberOfPaycharts;
				break;
			case SlotActions.CLOSE_PAYCHARTS:
				m_eRenderState = RenderStates.SHOWING_NO_BONUS;
				break;
			}
		}

		/// <summary>
		/// Bets the most per line on every line; only while placing bets or showing payouts.
		/// </summary>
		public virtual void DoMaxBet()
		{
			if (!CanChangeBet())
				return;
			m_iBetPerLine = m_iMaxBetPerLine;
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			BetChanged();
		}

		/// <summary>
		/// One more credit per line, wrapping from the most back to one.
		/// </summary>
		public virtual void DoBetOneMoreCreditPerLine()
		{
			if (!CanChangeBet())
				return;
			if (++m_iBetPerLine > m_iMaxBetPerLine)
				m_iBetPerLine = 1;
			BetChanged();
		}

		public virtual void DoBetOneLessCreditPerLine()
		{
			if (!CanChangeBet())
				return;
			if (--m_iBetPerLine < 1)
				m_iBetPerLine = m_iMaxBetPerLine;
			BetChanged();
		}

		public virtual void DoBetOnePayline()
		{
			if (++m_iPaylinesBetCount > m_iNumberOfPaylines)
				m_iPaylinesBetCount = 1;
		}

		public virtual void DoBetOneLessPayline()
		{
			if (--m_iPaylinesBetCount < 1)
				m_iPaylinesBetCount = m_iNumberOfPaylines;
		}

		protected bool CanChangeBet()
		{
			// Not while a round of the payout tasks is being played, nor while a round of free spins
			// (or a game's respin round, played as free spins) is won or on: it keeps the bet that won it.
			return (m_eGameState == GameStates.PLACING_BETS || m_eGameState == GameStates.SHOWING_PAYOUTS) && m_CurrentBonusStack.Size() == 0
				&& !m_bDoingFreeSpins && !m_bFreeSpinsTriggered;
		}

		void BetChanged()
		{
			m_eGameState = GameStates.PLACING_BETS;
			SetAllSymbolsState(SymbolStates.IDLE);
			BroadcastDashInfo();
		}

		//==========================================================================
		// Sound

		public virtual void StartStoryboardMusic()
		{
			StartStoryboardMusic(0);
		}

		public virtual void StartStoryboardMusic(float fFadeInTime)
		{
			if (storyboardMusic != null && !storyboardMusic.IsPlaying())
				storyboardMusic.Loop();
		}

		public virtual PhantomSample GetStoryboardMusicFilename()
		{
			return storyboardMusic;
		}

		public virtual void StopStoryboardMusic()
		{
			StopStoryboardMusic(0);
		}

		public virtual void StopStoryboardMusic(float fFadeOutTime)
		{
			if (storyboardMusic != null)
				storyboardMusic.Stop();
		}

		public virtual void StopFreeSpinMusic()
		{
			if (m_pSampleFreeSpinMusic != null)
				m_pSampleFreeSpinMusic.Stop();
		}

		public virtual PhantomSample GetCounterLoopSFXFilename(CreditCounterLoopTypes eType)
		{
			return null;
		}

		public virtual PhantomSample GetStingerSFXFilename(CreditCounterLoopTypes eType)
		{
			return null;
		}

		public virtual void StopCreditCounterLoop()
		{
			StopCreditCounterLoop(false);
		}

		public virtual void StopCreditCounterLoop(bool bPauseCreditCounterLoop)
		{
		}

		public void PlaySlotSoundEffect(SoundTypes eType)
		{
			PhantomSample sample = slotSoundEffects[(int)eType];
			if (sample != null)
				sample.Play();
		}

		public virtual void PlayPayingOutSound()
		{
		}

		public virtual void PlayWinningSymbolSound()
		{
		}

		//==========================================================================
		// Drawing (the Phantom renderer draws in the order of these layers)

		public virtual void RenderGame()
		{
		}

		public virtual void Draw()
		{
			RenderGame();
		}

		public virtual void KillAllParticleSystems()
		{
		}

		public virtual void FlushAllTextures(float fTime)
		{
		}

		public abstract string GetSlotName();
	}
}
