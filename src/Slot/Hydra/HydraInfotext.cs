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

		public void AddInfotextSpriteAndTransitionDelegates(PhantomSprite sprite, TransitionDelegate transitionIn, TransitionDelegate transitionOut)
		{
			pSprites.Add(sprite);
			m_TransitionsIn.Add(transitionIn);
			m_TransitionsOut.Add(transitionOut);
		}

		public void Update()
		{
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
