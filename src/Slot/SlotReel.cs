namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// One reel: its strip, the symbols it shows (rows 0 to 5; 1 to 3 are visible) and its spin.
	/// A spin lands on its stop when its time is up and tells the game through HandleReelLandedEvent.
	/// On a 5x4 slot rows 1 to 4 are visible.
	/// </summary>
	public class SlotReel
	{
		public const int ROW_COUNT = 6;
		/// <summary>
		/// Time a slow-down adds to a spin still running (ms).
		/// </summary>
		public const float SLOW_DOWN_TIME = 3000.0f;
		/// <summary>
		/// Time a reel that adjusts when stopping shows its overshoot before settling (ms).
		/// </summary>
		public const float ADJUST_TIME = 100.0f;

		public int[] reelStrip = new int[0];
		/// <summary>
		/// The symbol each strip value shows; null when strip values are the symbols.
		/// </summary>
		public int[] symbolImageIndices;
		public int iMaxReelStop;
		public int iReelPosition;
		public int[] slotSymbolTypes = new int[ROW_COUNT];
		public SymbolAnimStates[] slotSymbolAnimStates = new SymbolAnimStates[ROW_COUNT];
		public ReelFadeStates iFadeState = ReelFadeStates.NOT_FADING;
		public float fFadeTimer;
		public float fFadeLength = 1.0f;
		public float fCurrentYOffset;
		public bool bDoingReelSlowDown;
		public bool bAlwaysAdjustWhenStopping;
		public bool bSpinning;
		/// <summary>
		/// A spinning reel lands only while this is set (games that hold reels back clear it).
		/// </summary>
		public bool bOKToStopSpinning = true;
		/// <summary>
		/// A slow-down a game times itself: how long it lasts and when it began (ms).
		/// </summary>
		public float fReelSlowDownDuration;
		public float fReelSlowDownStartTime;
		public float fSpinPixelsPerSecond;

		SlotGame m_pGame;
		int m_iReelIndex;
		float m_fSpinStartTime;
		float m_fSpinStopTime;
		int m_iTargetStop;
		bool m_bAdjusting;

		public SlotReel(SlotGame game, int reelIndex)
		{
			m_pGame = game;
			m_iReelIndex = reelIndex;
		}

		/// <summary>
		/// A reel of reelStopCount stops, all symbol 0 until a strip is given.
		/// </summary>
		public SlotReel(int reelIdx, int reelStopCount, FiveReelSlotGame parentGame) : this(parentGame, reelIdx)
		{
			InitReelStrip(new int[reelStopCount], reelStopCount);
		}

		/// <summary>
		/// How many stops a reel that adjusts when stopping lands past its stop before settling.
		/// </summary>
		public virtual int GetSlotAdjustCount(SlotTypes slotType)
		{
			return SlotUtilityFunctions.GetSlotAdjustCount(slotType);
		}

		public void InitReelStrip(int[] strip, int length)
		{
			reelStrip = new int[length];
			System.Array.Copy(strip, reelStrip, length);
			iMaxReelStop = length;
			SetReelPosition(0);
		}

		public int[] iReelStrip
		{
			get { return reelStrip; }
		}

		/// <summary>
		/// Where the reel lands (or stands): the strip index shown on row 0, above the visible rows.
		/// </summary>
		public int iFinalReelStop
		{
			get { return bSpinning ? m_iTargetStop : iReelPosition; }
		}

		/// <summary>
		/// The strip index on row 0 as the reel stands now; setting it moves the reel there.
		/// </summary>
		public int iNextReelStop
		{
			get { return iReelPosition; }
			set { SetReelPosition(value); }
		}

		/// <summary>
		/// When the spin's time is up (ms).
		/// </summary>
		public float fReelSpinEndTime
		{
			get { return m_fSpinStopTime; }
			set { m_fSpinStopTime = value; }
		}

		public bool IsSpinning()
		{
			return bSpinning;
		}

		public void SetOKToStopSpinning(bool bOK)
		{
			bOKToStopSpinning = bOK;
		}

		public int GetNumberOfStops()
		{
			return iMaxReelStop;
		}

		/// <summary>
		/// Puts the strip's stop on row 0, above the visible rows; each row below shows the next entry.
		/// </summary>
		public void SetReelPosition(int stop)
		{
			iReelPosition = stop;
			for (int iRow = 0; iRow < ROW_COUNT; iRow++)
			{
				int iValue = reelStrip[((stop + iRow) % iMaxReelStop + iMaxReelStop) % iMaxReelStop];
				slotSymbolTypes[iRow] = symbolImageIndices != null ? symbolImageIndices[iValue] : iValue;
			}
			fCurrentYOffset = 0;
		}

		/// <summary>
		/// The strip index offset steps from the reel's stop.
		/// </summary>
		public int GetReelPosition(int offset)
		{
			return ((iReelPosition + offset) % iMaxReelStop + iMaxReelStop) % iMaxReelStop;
		}

		public int GetReelSymbol(int row)
		{
			return slotSymbolTypes[row];
		}

		/// <summary>
		/// Shows another symbol at row without moving the stop (a cascade's refill).
		/// </summary>
		public void SetSymbolType(int row, int symbol)
		{
			slotSymbolTypes[row] = symbol;
		}

		public void SetSymbolToAnimate(int row)
		{
			slotSymbolAnimStates[row] = SymbolAnimStates.ANIMATING;
		}

		public void SpinReel(float fStartTime, float fDuration, int stop, ReelSpinDirections eDirection)
		{
			m_fSpinStartTime = fStartTime;
			m_fSpinStopTime = fStartTime + fDuration;
			m_iTargetStop = stop;
			bSpinning = true;
		}

		public void StartSlowDown()
		{
			if (bSpinning && !bDoingReelSlowDown)
				m_fSpinStopTime += SLOW_DOWN_TIME;
			bDoingReelSlowDown = true;
		}

		/// <summary>
		/// Scrolls the strip while spinning and lands it on its stop when the spin time is up; with
		/// bAlwaysAdjustWhenStopping it first shows the stop GetSlotAdjustCount stops further on.
		/// </summary>
		public void Update()
		{
			if (!bSpinning)
				return;
			float fNow = PhantomUtil.PhantomGetTimeMS();
			if (fNow < m_fSpinStopTime || !bOKToStopSpinning)
			{
				if (fNow >= m_fSpinStartTime)
					SetReelPosition((int)((fNow - m_fSpinStartTime) / 50.0f) % iMaxReelStop);
				return;
			}
			if (bAlwaysAdjustWhenStopping && !m_bAdjusting)
			{
				m_bAdjusting = true;
				SetReelPosition((m_iTargetStop + GetSlotAdjustCount(m_pGame.m_eSlotType)) % iMaxReelStop);
				m_fSpinStopTime = fNow + ADJUST_TIME;
				return;
			}
			m_bAdjusting = false;
			SetReelPosition(m_iTargetStop);
			bSpinning = false;
			bDoingReelSlowDown = false;
			m_pGame.HandleReelLandedEvent(m_iReelIndex, 1);
		}
	}
}
