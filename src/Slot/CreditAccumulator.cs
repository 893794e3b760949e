namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A number counted up over time on the engine clock: each amount added runs from the value
	/// shown to the new total, evenly over its duration from its start time.
	/// </summary>
	public class CreditAccumulator
	{
		long m_lFromValue;
		long m_lToValue;
		float m_fStartTime;
		float m_fDuration;

		/// <summary>
		/// Counts from the value shown now up to the total plus lAmount.
		/// </summary>
		public void AddToValue(long lAmount, float fDuration, float fStartTime)
		{
			m_lFromValue = GetCurrentValue();
			m_lToValue += lAmount;
			m_fDuration = fDuration;
			m_fStartTime = fStartTime;
		}

		public void Reset()
		{
			m_lFromValue = 0;
			m_lToValue = 0;
			m_fDuration = 0;
		}

		public long GetCurrentValue()
		{
			float fElapsed = PhantomUtil.PhantomGetTimeMS() - m_fStartTime;
			if (fElapsed <= 0)
				return m_lFromValue;
			if (fElapsed >= m_fDuration)
				return m_lToValue;
			return m_lFromValue + (long)((m_lToValue - m_lFromValue) * (fElapsed / m_fDuration));
		}

		public bool IsAdjusting()
		{
			return GetCurrentValue() != m_lToValue;
		}
	}
}
