namespace RENNOTIA.Foundation.Slot.Hydra.AfterShock
{
	/// <summary>
	/// An AfterShock reel: a slot reel that runs its queued actions and can shake up and down.
	/// </summary>
	public class AfterShockSlotReel : SlotReel
	{
		PhantomArrayList<HydraAction> m_Actions = new PhantomArrayList<HydraAction>();
		float m_fShakeStartTime;
		float m_fShakeHeightMultiplier;
		float m_fShakePixelsPerSecond;
		float m_fShakeDuration;

		public AfterShockSlotReel(SlotGame game, int reelIndex) : base(game, reelIndex)
		{
		}

		public void QueueAction(HydraAction action)
		{
			m_Actions.Add(action);
		}

		/// <summary>
		/// Runs the queued actions, dropping those that have finished, then moves the reel by its
		/// shake.
		/// </summary>
		public void UpdateActions(float fSymbolHeight)
		{
			for (int i = m_Actions.Size() - 1; i >= 0; i--)
			{
				if (m_Actions.At(i).Update(this))
					m_Actions.RemoveAt(i);
			}
			fCurrentYOffset = GetShakeOffset(fSymbolHeight);
		}

		/// <summary>
		/// From fStartTime for fDuration ms the reel moves up and down by fHeightMultiplier symbol
		/// heights at fPixelsPerSecond (pixels of the 720-high layout).
		/// </summary>
		public void Shake(float fStartTime, float fHeightMultiplier, float fPixelsPerSecond, float fDuration)
		{
			m_fShakeStartTime = fStartTime;
			m_fShakeHeightMultiplier = fHeightMultiplier;
			m_fShakePixelsPerSecond = fPixelsPerSecond;
			m_fShakeDuration = fDuration;
		}

		public bool IsShaking()
		{
			float fNow = PhantomUtil.PhantomGetTimeMS();
			return fNow >= m_fShakeStartTime && fNow < m_fShakeStartTime + m_fShakeDuration;
		}

		/// <summary>
		/// A triangle wave between -amplitude and +amplitude while shaking; 0 otherwise.
		/// </summary>
		public float GetShakeOffset(float fSymbolHeight)
		{
			float fAmplitude = m_fShakeHeightMultiplier * fSymbolHeight;
			if (!IsShaking() || fAmplitude <= 0)
				return 0;
			float fTravel = (PhantomUtil.PhantomGetTimeMS() - m_fShakeStartTime) / 1000.0f * m_fShakePixelsPerSecond / PhantomTexture.LAYOUT_HEIGHT;
			float fPhase = fTravel % (4 * fAmplitude);
			return fPhase < 2 * fAmplitude ? fPhase - fAmplitude : 3 * fAmplitude - fPhase;
		}
	}
}
