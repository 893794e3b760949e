namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// An action on a timeline: it begins at its start time (ms, on the engine clock), continues
	/// while its duration runs and finishes when the duration is over.
	/// </summary>
	public abstract class HydraAction
	{
		protected float fStartTime;
		protected float fDuration;
		bool m_bBegun;

		public HydraAction(float fStart, float fLength)
		{
			fStartTime = fStart;
			fDuration = fLength;
		}

		public abstract void BeginAction(System.Object pParent);
		public abstract void ContinueAction(System.Object pParent);
		public abstract void FinishAction(System.Object pParent);

		/// <summary>
		/// Runs the action on its parent for the current time; true once it has finished.
		/// </summary>
		public bool Update(System.Object pParent)
		{
			float fNow = PhantomUtil.PhantomGetTimeMS();
			if (fNow < fStartTime)
				return false;
			if (!m_bBegun)
			{
				m_bBegun = true;
				BeginAction(pParent);
			}
			if (fNow < fStartTime + fDuration)
			{
				ContinueAction(pParent);
				return false;
			}
			FinishAction(pParent);
			return true;
		}
	}
}
