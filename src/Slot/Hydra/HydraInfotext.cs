namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// The info texts a Hydra game shows, each a sprite with the delegates that move it in and out.
	/// </summary>
	public class HydraInfotext
	{
		public delegate void TransitionDelegate();

		public PhantomArrayList<PhantomSprite> pSprites = new PhantomArrayList<PhantomSprite>();
		PhantomArrayList<TransitionDelegate> m_TransitionsIn = new PhantomArrayList<TransitionDelegate>();
		PhantomArrayList<TransitionDelegate> m_TransitionsOut = new PhantomArrayList<TransitionDelegate>();
		// Each info text shows this long; then its transition out and the next one's in run.
		const float SHOW_TIME_MS = 5000.0f;
		int m_iCurrent;
		float m_fShownSince = -1.0f;

		public void AddInfotextSpriteAndTransitionDelegates(PhantomSprite sprite, TransitionDelegate transitionIn, TransitionDelegate transitionOut)
		{
			pSprites.Add(sprite);
			m_TransitionsIn.Add(transitionIn);
			m_TransitionsOut.Add(transitionOut);
		}

		public void Update()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			if (m_fShownSince < 0.0f)
				m_fShownSince = fTime;
			else if (pSprites.Size() > 0 && fTime - m_fShownSince >= SHOW_TIME_MS)
			{
				m_TransitionsOut[m_iCurrent]();
				m_iCurrent = (m_iCurrent + 1) % pSprites.Size();
				m_TransitionsIn[m_iCurrent]();
				m_fShownSince = fTime;
			}
			foreach (PhantomSprite sprite in pSprites)
				sprite.Update();
		}

		public void Draw()
		{
			foreach (PhantomSprite sprite in pSprites)
				sprite.Draw();
		}
	}
}
