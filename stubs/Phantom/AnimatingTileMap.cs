// Stand-in for the Phantom 2D renderer (part: animating tile map). Draws nothing; runs the frame counter on the engine clock.
namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A tile map with a static tile and an animation from frame iFirstFrame to iLastFrame at
	/// fFPS, taken from the animation map when there is one.
	/// </summary>
	public class AnimatingTileMap
	{
		protected PhantomTileMap m_pTileMap;
		protected PhantomTileMap m_pAnimTileMap;
		protected int m_iStaticTile;
		protected int m_iFirstFrame;
		protected int m_iLastFrame;
		protected float m_fFPS;
		protected bool m_bLoop;

		private bool m_bAnimating;
		private float m_fAnimStartMS;
		private int m_iCurrentFrame;

		public AnimatingTileMap(PhantomTileMap tileMap, PhantomTileMap animTileMap, int iStaticTile, int iFirstFrame, int iLastFrame, float fFPS)
		{
			m_pTileMap = tileMap;
			m_pAnimTileMap = animTileMap;
			m_iStaticTile = iStaticTile;
			m_iFirstFrame = iFirstFrame;
			m_iLastFrame = iLastFrame;
			m_fFPS = fFPS;
			m_iCurrentFrame = iStaticTile;
		}

		/// <summary>
		/// The same, looping or not; the delay and loop-range arguments draw nothing here.
		/// </summary>
		public AnimatingTileMap(PhantomTileMap tileMap, PhantomTileMap animTileMap, int iStaticTile, int iFirstFrame, int iLastFrame, float fFPS, bool bLoop, float fDelay, int iLoopFirstFrame, int iLoopLastFrame)
			: this(tileMap, animTileMap, iStaticTile, iFirstFrame, iLastFrame, fFPS)
		{
			m_bLoop = bLoop;
		}

		public AnimatingTileMap(PhantomTileMap tileMap, int iFirstFrame, int iLastFrame, float fFPS, bool bLoop)
			: this(tileMap, null, iFirstFrame, iFirstFrame, iLastFrame, fFPS)
		{
			m_bLoop = bLoop;
		}

		public AnimatingTileMap Clone()
		{
			AnimatingTileMap copy = (AnimatingTileMap)MemberwiseClone();
			copy.m_bAnimating = false;
			copy.m_iCurrentFrame = m_iStaticTile;
			return copy;
		}

		public void SetPhantomTileMap(PhantomTileMap tileMap)
		{
			m_pTileMap = tileMap;
		}

		public void SetPhantomTileMap(PhantomTileMap tileMap, PhantomTileMap animTileMap)
		{
			m_pTileMap = tileMap;
			m_pAnimTileMap = animTileMap;
		}

		public void StartAnimating()
		{
			m_bAnimating = true;
			m_fAnimStartMS = PhantomUtil.PhantomGetTimeMS();
			m_iCurrentFrame = m_iFirstFrame;
		}

		public void StopAnimating()
		{
			m_bAnimating = false;
			m_iCurrentFrame = m_iStaticTile;
		}

		public bool IsAnimating()
		{
			Update();
			return m_bAnimating;
		}

		public int GetCurrentFrame()
		{
			Update();
			return m_iCurrentFrame;
		}

		/// <summary>
		/// Moves the frame on with the clock; a non-looping animation ends on its last frame.
		/// </summary>
		public void Update()
		{
			if (!m_bAnimating || m_fFPS <= 0.0f)
				return;
			int iFrames = m_iLastFrame - m_iFirstFrame + 1;
			int iStep = (int)((PhantomUtil.PhantomGetTimeMS() - m_fAnimStartMS) * m_fFPS / 1000.0f);
			if (iStep >= iFrames)
			{
				if (!m_bLoop)
				{
					m_bAnimating = false;
					m_iCurrentFrame = m_iLastFrame;
					return;
				}
				iStep %= iFrames;
			}
			m_iCurrentFrame = m_iFirstFrame + iStep;
		}

		public void DrawMid(PhantomPoint mid)
		{
		}

		public void DrawMid(float fX, float fY, bool bFlag, RenderTransform transform)
		{
		}

		public void DrawMidWithAnimationOverride(float fX, float fY, bool bFlag, RenderTransform transform)
		{
		}
	}
}
