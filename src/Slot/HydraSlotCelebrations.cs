namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The win celebrations of a Hydra game. Each payout picks a celebration level from the win
	/// over the bet (the highest level whose threshold it reaches, walking up from level 0), counts
	/// the win up on the win accumulator over that level's duration, and, when the count-up ends,
	/// stops the credit counter loop and the main area celebrations. It also fades the free-spin
	/// music out and in. Games create it, Update and Draw it each frame and Destroy it with them.
	/// </summary>
	public class HydraSlotCelebrations
	{
		protected const int CELEBRATION_LEVEL_COUNT = 10;

		protected bool bShowingCash;
		protected bool bShowCelebrations = true;
		/// <summary>
		/// Win over bet of each level, from which InitThresholdLevels sets the thresholds.
		/// </summary>
		protected int[] iWinAmounts;
		protected float[] fThresholds;
		/// <summary>
		/// Count-up time of each level in ms.
		/// </summary>
		protected float[] fCountupDurations;
		public int iCurrentCelebrationLevel;
		/// <summary>
		/// Part of the next payout already counted before it (taken off that payout once).
		/// </summary>
		protected long lPrePayOffset;
		protected CreditAccumulator m_Accumulator_winAmount = new CreditAccumulator();
		protected PhantomSample pSample_FreeSpinsMusic = new PhantomSample();

		PhantomSprite m_pSprite_FreeSpinMusicFader = new PhantomSprite();
		bool m_bCountingUp;

		public HydraSlotCelebrations(bool showingCash)
		{
			bShowingCash = showingCash;
			InitVariables();
			InitThresholdLevels();
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.PAYOUT, HandlePayoutEvent);
		}

		/// <summary>
		/// Stops listening to the game's payouts.
		/// </summary>
		public void Destroy()
		{
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.PAYOUT, HandlePayoutEvent);
		}

		protected virtual void InitVariables()
		{
			iWinAmounts = new int[] { 0, 1, 2, 5, 10, 25, 50, 100, 250, 99999999 };
			fThresholds = new float[CELEBRATION_LEVEL_COUNT];
			fCountupDurations = new float[CELEBRATION_LEVEL_COUNT];
		}

		protected virtual void InitThresholdLevels()
		{
			for (int i = 0; i < CELEBRATION_LEVEL_COUNT; i++)
			{
				fThresholds[i] = iWinAmounts[i];
				fCountupDurations[i] = i * 1000.0f;
			}
		}

		//==========================================================================
		// Payouts

		/// <summary>
		/// A paid spin starts a new win on the accumulator; free spins add to it. Only a win
		/// celebrates, so the level stays that of the last win.
		/// </summary>
		void HandlePayoutEvent(SlotEvent se)
		{
			SlotEventPayout payout = (SlotEventPayout)se;
			if (payout.paid)
				m_Accumulator_winAmount.Reset();
			if (payout.winAmount > 0)
				HandleSlotPaidOut(0, payout.winAmount, payout.lineBet, (Denominations)payout.denomination, payout.dreamWorld, payout.freeSpins, payout.paid);
		}

		protected virtual void HandleSlotPaidOut(int gameType, long credits, long betAmount, Denominations denom, bool bDreamWorld, bool bDoingFreeSpins, bool bPaidForSpin)
		{
			iCurrentCelebrationLevel = GetPayoutThreshold(betAmount, credits);
			if (GetShowCelebrations())
			{
				HandleMainAreaCelebrations();
				HandleWinMeterCelebrations();
			}
			AddToAccumulator(credits - lPrePayOffset, GetCountupDuration(betAmount, credits - lPrePayOffset), PhantomUtil.PhantomGetTimeMS());
			lPrePayOffset = 0;
			PlayPayingOutSound(bDoingFreeSpins);
		}

		/// <summary>
		/// The level of a win: 0 for none, else the highest level whose threshold the win over the
		/// bet reaches, counting up from level 1 and stopping at the first it doesn't (or whose
		/// threshold is not above the one before: the levels end there).
		/// </summary>
		public int GetPayoutThreshold(long betAmount, long credits)
		{
			if (credits <= 0 || betAmount <= 0)
				return 0;
			float fRatio = (float)credits / betAmount;
			int iLevel = 0;
			while (iLevel + 1 < fThresholds.Length && fThresholds[iLevel + 1] > fThresholds[iLevel] && fRatio >= fThresholds[iLevel + 1])
				iLevel++;
			return iLevel;
		}

		protected virtual float GetCountupDuration(long betAmount, long totalWinAmount)
		{
			return fCountupDurations[iCurrentCelebrationLevel];
		}

		public bool GetShowCelebrations()
		{
			return bShowCelebrations;
		}

		protected void AddToAccumulator(long lAmount, float fDuration, float fStartTime)
		{
			m_Accumulator_winAmount.AddToValue(lAmount, fDuration, fStartTime);
			m_bCountingUp = true;
		}

		/// <summary>
		/// The win as it counts up.
		/// </summary>
		public CreditAccumulator GetWinAccumulator()
		{
			return m_Accumulator_winAmount;
		}

		protected virtual void HandleMainAreaCelebrations()
		{
		}

		protected virtual void HandleWinMeterCelebrations()
		{
		}

		protected virtual void StopMainAreaCelebrations()
		{
		}

		protected virtual void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
		}

		public virtual void StopCreditCounterLoop()
		{
		}

		//==========================================================================
		// Free-spin music

		/// <summary>
		/// Fades the free-spin music out over fDuration ms, starting fDelay ms from now.
		/// </summary>
		protected void FadeOutFreeSpinMusic(float fDuration, float fDelay)
		{
			m_pSprite_FreeSpinMusicFader.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS() + fDelay, fDuration, pSample_FreeSpinsMusic, true);
		}

		/// <summary>
		/// Starts the free-spin music looping and fades it in over fDuration ms.
		/// </summary>
		protected void FadeInFreeSpinMusic(float fDuration)
		{
			m_pSprite_FreeSpinMusicFader.QueueFadeInSound(PhantomUtil.PhantomGetTimeMS(), fDuration, pSample_FreeSpinsMusic, true);
		}

		//==========================================================================
		// Per frame

		/// <summary>
		/// Runs the music fades; when the win has counted up, stops the counter loop and the main
		/// area celebrations.
		/// </summary>
		public virtual void Update()
		{
			m_pSprite_FreeSpinMusicFader.Update();
			if (m_bCountingUp && !m_Accumulator_winAmount.IsAdjusting())
			{
				m_bCountingUp = false;
				StopCreditCounterLoop();
				StopMainAreaCelebrations();
			}
		}

		public virtual void DrawMainAreaCelebrations()
		{
		}
	}
}
