namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The payout tasks a game may play its spins through: a spin's tasks are the bonus rounds
	/// played before its pays, its line and scatter pays, and the rounds played after them, run in
	/// order, each continuing through CheckPayoutStatus when it has finished. A round being played
	/// stands on the bonus stack; a free-spin round keeps the tasks of each of its spins in its own
	/// queue, plays its spins by itself and pays its win when it ends, after
	/// TransitionOutOfFreeSpins. A game that pays its spins otherwise never queues a task.
	/// </summary>
	public abstract partial class FiveReelSlotGame
	{
		protected PhantomArrayList<BonusInformation> m_PayoutTaskQueue = new PhantomArrayList<BonusInformation>();
		/// <summary>
		/// Pays of ended rounds, paid by the next payout task.
		/// </summary>
		protected PhantomArrayList<WinningLineInfo> m_PendingPaylines = new PhantomArrayList<WinningLineInfo>();
		/// <summary>
		/// Set while a payout task counts up: when it has, the next task runs.
		/// </summary>
		public bool m_bNeedToCheckPayoutStatus;
		// The reels' line and scatter pays are taken once a spin, also when the reels of the spin
		// that started a round are shown again after it.
		bool m_bReelsPaidThisSpin;
		// Set while the spinning reels are updated: a game that asks for its payout status as they
		// land has its spin's tasks queued.
		bool m_bReelsLanding;
		// Set while the round starts a free spin it has already counted.
		bool m_bFreeSpinCounted;

		/// <summary>
		/// A win shown added to the free spins' win on the meter.
		/// </summary>
		public bool bHasFreeSpinWinOffset;
		public long iFreeSpinWinOffset;

		public virtual int GetBonusSymbol()
		{
			return -1;
		}

		/// <summary>
		/// The first visible row (from 1) of reel showing symbol; -1 when none does.
		/// </summary>
		public int GetSymbolRowOnReel(int reel, int symbol)
		{
			for (int iRow = 1; iRow <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType); iRow++)
			{
				if (GetSymbolImageIndex(reel, iRow) == symbol)
					return iRow;
			}
			return -1;
		}

		/// <summary>
		/// Whether a round of the payout tasks is being played (a bonus of the bonus queue stands
		/// on the stack as m_CurrentBonus).
		/// </summary>
		protected bool PlayingPayoutTasksRound()
		{
			return m_CurrentBonus == null && m_CurrentBonusStack.Size() > 0;
		}

		protected virtual void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> pQueue)
		{
		}

		public override void UpdateGame()
		{
			if (m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED)
			{
				UpdateFreeSpinsTriggeredState();
				return;
			}
			m_bReelsLanding = m_eGameState == GameStates.SPINNING_REELS;
			base.UpdateGame();
			m_bReelsLanding = false;
		}

		/// <summary>
		/// The count-up of a free-spin round's spin goes to the win meter only: the round's win is
		/// paid when it ends. Then the next task.
		/// </summary>
		public override void UpdatePayingOutState()
		{
			if (m_bDoingFreeSpins && PlayingPayoutTasksRound() && m_i64CreditsToPayout > 0)
			{
				long amount = System.Math.Max(1, m_i64CreditsToPayout / COUNTUP_DIVISOR);
				m_i64CreditsToPayout -= amount;
				m_iWinAmount += amount;
			}
			else
			{
				base.UpdatePayingOutState();
			}
			if (m_bNeedToCheckPayoutStatus && m_i64CreditsToPayout == 0)
				AwardRemainingCredits();
		}

		/// <summary>
		/// Pays what is still owed at once; with nothing owed the next task runs.
		/// </summary>
		public virtual void AwardRemainingCredits()
		{
			if (m_i64CreditsToPayout > 0)
				PayCredits(m_i64CreditsToPayout);
			else
				CheckPayoutStatus();
		}

		/// <summary>
		/// While the tasks are to take their next step, or a round's win counts up, a press does
		/// nothing.
		/// </summary>
		public override void DoPlayRepeatBet()
		{
			if (m_bNeedToCheckPayoutStatus && (m_i64CreditsToPayout == 0 || PlayingPayoutTasksRound()))
				return;
			bool bSpinning = m_eGameState == GameStates.SPINNING_REELS;
			base.DoPlayRepeatBet();
			if (!bSpinning && m_eGameState == GameStates.SPINNING_REELS)
				m_bReelsPaidThisSpin = false;
		}

		/// <summary>
		/// A spin paid through the bonus queue takes no spin tasks; a game that set
		/// m_bNeedToCheckPayoutStatus as the spin started has its spin's tasks queued.
		/// </summary>
		protected override void HandleAllReelsStopped()
		{
			if (m_bNeedToCheckPayoutStatus)
			{
				CheckPayoutStatus();
				return;
			}
			m_bReelsPaidThisSpin = true;
			base.HandleAllReelsStopped();
		}

		//==========================================================================
		// The tasks

		/// <summary>
		/// A bonus of the bonus queue is left; otherwise the round on top of the bonus stack moves
		/// on, or the next task runs. With none left the game stays where it is.
		/// </summary>
		public override void CheckPayoutStatus()
		{
			if (m_CurrentBonus != null)
			{
				base.CheckPayoutStatus();
				return;
			}
			m_bNeedToCheckPayoutStatus = false;
			if (m_CurrentBonusStack.Size() > 0 && CheckPayoutStack())
				return;
			CheckPayoutQueue(GetRelevantTaskQueue());
		}

		/// <summary>
		/// Moves the round on top of the bonus stack on: its spin's tasks; after them the next free
		/// spin, or the end of the round. True when that took the next step; false when the next
		/// task of the relevant queue is to run.
		/// </summary>
		public virtual bool CheckPayoutStack()
		{
			BonusInformation pTop = m_CurrentBonusStack.Last();
			if (pTop.m_TaskQueue.Size() > 0)
			{
				CheckPayoutQueue(pTop.m_TaskQueue);
				return true;
			}
			if (pTop.eTaskType == BonusRoundTasks.FREE_SPINS)
			{
				if (!pTop.m_bSetPayoutTasks)
				{
					AddSpinTasksToQueue(pTop.m_TaskQueue);
					pTop.PayoutTasksSet(true);
					return false;
				}
				pTop.PayoutTasksSet(false);
				if (FreeSpinsRemain())
				{
					// The spin is counted here, also when the game spins its reels itself.
					m_iNumberOfFreeSpins--;
					m_bFreeSpinCounted = true;
					m_eGameState = GameStates.PLACING_BETS;
					FireAction(SlotActions.PLAY_REPEAT_BET);
					m_bFreeSpinCounted = false;
					return true;
				}
				m_CurrentBonusStack.PopBack();
				pTop.line.creditsWon = m_i64FreeSpinWinAmount;
				pTop.line.text = GetFreeSpinsPaidText(pTop.line.creditsWon);
				GetRelevantPaylineList().PushBack(pTop.line);
				m_iLastFreeSpinsID = pTop.iUniqueID;
				TransitionOutOfFreeSpins();
				return true;
			}
			m_CurrentBonusStack.PopBack();
			ExitBonusRound();
			if (pTop.bNeedsToShowPaylineInfo && m_i64BonusWinAmount > 0)
			{
				pTop.line.creditsWon = m_i64BonusWinAmount;
				pTop.line.text = GetBonusPaidText(m_i64BonusWinAmount);
				GetRelevantPaylineList().PushBack(pTop.line);
			}
			// A round whose last task was this bonus goes on to its next spin or its end.
			BonusInformation pRound = m_CurrentBonusStack.Size() > 0 ? m_CurrentBonusStack.Last() : null;
			return pRound != null && pRound.eTaskType == BonusRoundTasks.FREE_SPINS && pRound.m_TaskQueue.Size() == 0 && CheckPayoutStack();
		}

		/// <summary>
		/// Runs the next task of pQueue. When the base game's queue is empty as the reels of a spin
		/// land, the spin's tasks are queued first.
		/// </summary>
		public virtual void CheckPayoutQueue(PhantomArrayList<BonusInformation> pQueue)
		{
			if (pQueue.Size() == 0)
			{
				if (m_CurrentBonusStack.Size() > 0 || !m_bReelsLanding || m_bReelsPaidThisSpin)
					return;
				AddSpinTasksToQueue(pQueue);
			}
			BonusInformation pTask = pQueue[0];
			pQueue.RemoveAt(0);
			switch (pTask.eTaskType)
			{
			case BonusRoundTasks.PAYOUT:
				for (int i = 0; i < m_PendingPaylines.Size(); i++)
					AddWinningLine(m_PendingPaylines[i]);
				m_PendingPaylines.Clear();
				// A payout task the game queues in the payout task queue pays the reels as they
				// stand again (a cascade has changed them).
				bool bPayReels = !m_bReelsPaidThisSpin || pTask.m_bUsePayoutTaskQueue;
				m_bReelsPaidThisSpin = true;
				m_bNeedToCheckPayoutStatus = true;
				SetSlotToPayout(bPayReels && pTask.bAddPaylinePayoutsEvent, bPayReels && pTask.bAddScatterPayoutsEvent, false);
				break;
			case BonusRoundTasks.FREE_SPINS:
				// Nothing is paid before the round's first spin.
				pTask.PayoutTasksSet(true);
				m_CurrentBonusStack.PushBack(pTask);
				m_iNumberOfFreeSpins = pTask.iFreeSpinCount;
				m_i64FreeSpinWinAmount = 0;
				m_eGameState = GameStates.SHOWING_FREE_SPINS_TRIGGERED;
				m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
				m_bNeedToCheckPayoutStatus = true;
				InitFreeSpinsTriggered();
				break;
			default:
				m_CurrentBonusStack.PushBack(pTask);
				TriggerBonus();
				break;
			}
		}

		void AddSpinTasksToQueue(PhantomArrayList<BonusInformation> pQueue)
		{
			AddPrePayBonusRoundsToQueue(pQueue);
			BonusInformation pPayout = new BonusInformation();
			pPayout.eTaskType = BonusRoundTasks.PAYOUT;
			pPayout.bAddPaylinePayoutsEvent = true;
			pPayout.bAddScatterPayoutsEvent = true;
			pQueue.PushBack(pPayout);
			AddPostPayBonusRoundsToQueue(pQueue);
		}

		/// <summary>
		/// The queue of the innermost free-spin round, or the base game's.
		/// </summary>
		public PhantomArrayList<BonusInformation> GetRelevantTaskQueue()
		{
			for (int i = m_CurrentBonusStack.Size() - 1; i >= 0; i--)
			{
				if (m_CurrentBonusStack[i].m_bUsePayoutTaskQueue)
					return m_CurrentBonusStack[i].m_TaskQueue;
			}
			return m_PayoutTaskQueue;
		}

		public PhantomArrayList<WinningLineInfo> GetRelevantPaylineList()
		{
			return m_PendingPaylines;
		}

		/// <summary>
		/// Leaves the bonus round that has ended.
		/// </summary>
		public virtual void ExitBonusRound()
		{
			TransitionOutOfBonus();
			SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(m_i64BonusWinAmount));
		}

		//==========================================================================
		// Free-spin rounds

		public virtual void InitFreeSpinsTriggered()
		{
		}

		public bool FreeSpinsRemain()
		{
			return m_iNumberOfFreeSpins > 0;
		}

		public void ClearFreeSpinWinOffset()
		{
			bHasFreeSpinWinOffset = false;
			iFreeSpinWinOffset = 0;
		}

		public virtual void StartFreeSpinMusic()
		{
			if (m_pSampleFreeSpinMusic != null && !m_pSampleFreeSpinMusic.IsPlaying())
				m_pSampleFreeSpinMusic.Loop();
		}

		/// <summary>
		/// Played when a wild takes part in a winning line; none by default.
		/// </summary>
		public virtual PhantomSample GetWinningWildSoundFilename()
		{
			return null;
		}

		//==========================================================================
		// Saved reels (SetSavedReels)

		public void SetSavedReelsToFadeOut(float fLength)
		{
			if (m_SavedReels == null)
				return;
			for (int iReel = 0; iReel < m_SavedReels.Length; iReel++)
			{
				m_SavedReels[iReel].iFadeState = ReelFadeStates.FADE_OUT;
				m_SavedReels[iReel].fFadeTimer = PhantomUtil.PhantomGetTimeMS();
				m_SavedReels[iReel].fFadeLength = fLength;
			}
		}
	}
}
