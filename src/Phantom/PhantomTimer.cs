namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A one-shot timer on the engine clock.
	/// </summary>
	public class PhantomTimer
	{
		float m_fEndMS = -1.0f;

		public void StartTimer(float fLengthMS)
		{
			m_fEndMS = PhantomUtil.PhantomGetTimeMS() + fLengthMS;
		}

		/// <summary>
		/// True once a started timer has run out; a timer never started is not done.
		/// </summary>
		public bool IsDone()
		{
			return m_fEndMS >= 0.0f && PhantomUtil.PhantomGetTimeMS() >= m_fEndMS;
		}
	}
}
