// Stand-in for the Phantom 2D renderer (part: sprite). Draws nothing; keeps what the games read back and runs the timed action queue on the engine clock.
using System.Collections.Generic;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A drawable (texture, tile map, animating tile map, particle system or text) with a position,
	/// scale, rotation, fade, colour, visibility, tile and text, and a queue of timed actions. Every
	/// action starts at an absolute time in ms of PhantomUtil.PhantomGetTimeMS; actions whose times
	/// overlap run together. Update (and ActionsComplete) run the queue up to the current time.
	/// </summary>
	public class PhantomSprite
	{
		private enum ActionType
		{
			FADE,
			MOVE,
			PARABOLA,
			PARABOLA_HORIZONTAL,
			SCALE,
			VISIBLE,
			TILEMAP_ANIMATION,
			PLAY_SOUND,
			FADE_IN_SOUND,
			FADE_OUT_SOUND,
			CHANGE_TEXT,
			START_ANIMATION,
			STOP_ANIMATION,
			DUMMY
		}

		private class SpriteAction
		{
			public ActionType eType;
			public float fStartMS;
			public float fLengthMS;
			public bool bStarted;
			// A from value of NaN (or a null from point) is read from the sprite when the action starts.
			public float fFrom = float.NaN;
			public float fTo;
			public PhantomPoint pFrom;
			public PhantomPoint pTo;
			public float fSpeed;
			public int iFirst;
			public int iLast;
			public bool bFlag;
			public PhantomSample sample;
			public string text;
		}

		private PhantomTexture m_pTexture;
		private PhantomTileMap m_pTileMap;
		private AnimatingTileMap m_pAnimatingTileMap;
		private NewPhantomParticleSystem m_pParticleSystem;
		private PhantomFont m_pFont;
		private string m_strText = string.Empty;
		private string m_strMovieFile;

		private PhantomPoint m_MidPosition = new PhantomPoint(0.5f, 0.5f);
		private float m_fXScale = 1.0f;
		private float m_fYScale = 1.0f;
		private float m_fRotation;
		private float m_fFade = 1.0f;
		private PhantomColor m_Color = new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);
		private bool m_bVisible = true;
		private int m_iCurrentTile;
		private float m_fDrawWithinWidth;
		private bool m_bAnimating;

		private List<SpriteAction> m_Actions = new List<SpriteAction>();

		//==============================================================================
		// Construction

		public PhantomSprite()
		{
		}

		public PhantomSprite(PhantomTexture pTexture)
		{
			CreateFromPhantomTexture(pTexture);
		}

		public PhantomSprite(PhantomTileMap pTileMap)
		{
			CreateFromTileMap(pTileMap);
		}

		public PhantomSprite(AnimatingTileMap pAnimatingTileMap)
		{
			CreateFromAnimatingTileMap(pAnimatingTileMap);
		}

		public PhantomSprite(NewPhantomParticleSystem pParticleSystem)
		{
			CreateFromParticleSystem(pParticleSystem);
		}

		public PhantomSprite(string text, PhantomFont pFont)
		{
			CreateFromText(text, pFont);
		}

		public void CreateFromPhantomTexture(PhantomTexture pTexture)
		{
			m_pTexture = pTexture;
		}

		public void CreateFromTileMap(PhantomTileMap pTileMap)
		{
			m_pTileMap = pTileMap;
		}

		public void CreateFromAnimatingTileMap(AnimatingTileMap pAnimatingTileMap)
		{
			m_pAnimatingTileMap = pAnimatingTileMap;
		}

		public void CreateFromParticleSystem(NewPhantomParticleSystem pParticleSystem)
		{
			m_pParticleSystem = pParticleSystem;
		}

		public void CreateFromText(string text, PhantomFont pFont)
		{
			m_strText = text;
			m_pFont = pFont;
		}

		/// <summary>
		/// A movie sprite plays its file as a tile animation of iFrames frames at fFPS.
		/// </summary>
		public void CreateFromMovieClip(string file, int iFrames, float fFPS, int iWidth, int iHeight)
		{
			m_strMovieFile = file;
			m_pAnimatingTileMap = new AnimatingTileMap(null, 0, iFrames - 1, fFPS, false);
		}

		//==============================================================================
		// State

		public void SetPhantomTexture(PhantomTexture pTexture)
		{
			m_pTexture = pTexture;
		}

		public void SetPhantomTileMap(PhantomTileMap pTileMap)
		{
			m_pTileMap = pTileMap;
		}

		public void SetAnimatingTileMap(AnimatingTileMap pAnimatingTileMap)
		{
			m_pAnimatingTileMap = pAnimatingTileMap;
		}

		public void SetFont(PhantomFont pFont)
		{
			m_pFont = pFont;
		}

		public void SetText(string text)
		{
			m_strText = text;
		}

		public string GetText()
		{
			return m_strText;
		}

		public void SetDrawWithinWidth(float fWidth)
		{
			m_fDrawWithinWidth = fWidth;
		}

		public void SetMidPosition(PhantomPoint p)
		{
			m_MidPosition = new PhantomPoint(p.x, p.y);
		}

		public void SetMidPosition(float fX, float fY)
		{
			m_MidPosition = new PhantomPoint(fX, fY);
		}

		public void SetMidPositionXY(float fX, float fY)
		{
			m_MidPosition = new PhantomPoint(fX, fY);
		}

		/// <summary>
		/// Places the sprite by its top-left corner.
		/// </summary>
		public void SetPosition(float fX, float fY)
		{
			m_MidPosition = new PhantomPoint(fX + GetWidth() / 2.0f, fY + GetHeight() / 2.0f);
		}

		public PhantomPoint GetMidPosition()
		{
			return m_MidPosition;
		}

		public void SetScale(float fScale)
		{
			m_fXScale = fScale;
			m_fYScale = fScale;
		}

		public void SetXScale(float fScale)
		{
			m_fXScale = fScale;
		}

		public void SetYScale(float fScale)
		{
			m_fYScale = fScale;
		}

		public void SetRotation(float fRotation)
		{
			m_fRotation = fRotation;
		}

		public void SetFadeLevel(float fFade)
		{
			m_fFade = fFade;
		}

		public float GetFadeLevel()
		{
			return m_fFade;
		}

		public void SetColor(PhantomColor color)
		{
			m_Color = color;
		}

		public void SetVisible(bool bVisible)
		{
			m_bVisible = bVisible;
		}

		public bool GetVisible()
		{
			return m_bVisible;
		}

		public void SetCurrentTile(int iTile)
		{
			m_iCurrentTile = iTile;
		}

		public int GetCurrentTile()
		{
			return m_iCurrentTile;
		}

		public bool IsAnimating()
		{
			if (m_pParticleSystem != null)
				return m_pParticleSystem.IsAnimating();
			if (m_pAnimatingTileMap != null)
				return m_pAnimatingTileMap.IsAnimating();
			return m_bAnimating;
		}

		/// <summary>
		/// Screen-fraction size of the drawable, scaled.
		/// </summary>
		public float GetWidth()
		{
			float fWidth = 0.0f;
			if (m_pTexture != null)
				fWidth = m_pTexture.GetWidth();
			else if (m_pTileMap != null)
				fWidth = m_pTileMap.GetDrawWidth();
			return fWidth * m_fXScale;
		}

		public float GetHeight()
		{
			float fHeight = 0.0f;
			if (m_pTexture != null)
				fHeight = m_pTexture.GetHeight();
			else if (m_pTileMap != null)
				fHeight = m_pTileMap.GetDrawHeight();
			return fHeight * m_fYScale;
		}

		//==============================================================================
		// Per frame

		public void Update()
		{
			RunActions(PhantomUtil.PhantomGetTimeMS());
			if (m_pAnimatingTileMap != null)
				m_pAnimatingTileMap.Update();
			if (m_pParticleSystem != null)
				m_pParticleSystem.Update(m_MidPosition.x, m_MidPosition.y);
		}

		public void Draw()
		{
			if (!m_bVisible || m_fFade <= 0.0f)
				return;
			RenderTransform transform = new RenderTransform(m_fRotation, new PhantomColor(m_Color.r, m_Color.g, m_Color.b, m_Color.a * m_fFade), 1.0f);
			transform.xScale = m_fXScale;
			transform.yScale = m_fYScale;
			if (m_pParticleSystem != null)
				m_pParticleSystem.Draw(m_MidPosition.x, m_MidPosition.y);
			else if (m_pAnimatingTileMap != null)
				m_pAnimatingTileMap.DrawMid(m_MidPosition.x, m_MidPosition.y, false, transform);
			else if (m_pTileMap != null)
				m_pTileMap.DrawMid(m_iCurrentTile, m_MidPosition, transform);
			else if (m_pTexture != null)
				m_pTexture.DrawMid(m_MidPosition, transform);
		}

		//==============================================================================
		// Timed actions

		/// <summary>
		/// True when every queued action has run to its end.
		/// </summary>
		public bool ActionsComplete()
		{
			RunActions(PhantomUtil.PhantomGetTimeMS());
			return m_Actions.Count == 0;
		}

		public bool ActionsQueueEmpty()
		{
			return ActionsComplete();
		}

		/// <summary>
		/// Drops every queued action where it stands; what they already changed stays.
		/// </summary>
		public void ClearActionsQueue()
		{
			m_Actions.Clear();
		}

		public void QueueFade(float fStartMS, float fFrom, float fTo, float fLengthMS)
		{
			SpriteAction a = Queue(ActionType.FADE, fStartMS, fLengthMS);
			a.fFrom = fFrom;
			a.fTo = fTo;
		}

		public void QueueFade(float fStartMS, float fTo, float fLengthMS)
		{
			Queue(ActionType.FADE, fStartMS, fLengthMS).fTo = fTo;
		}

		public void QueueFadeFromCurrent(float fStartMS, float fTo, float fLengthMS)
		{
			Queue(ActionType.FADE, fStartMS, fLengthMS).fTo = fTo;
		}

		public void QueueMove(float fStartMS, PhantomPoint from, PhantomPoint to, float fLengthMS)
		{
			SpriteAction a = Queue(ActionType.MOVE, fStartMS, fLengthMS);
			a.pFrom = from.Clone();
			a.pTo = to.Clone();
		}

		public void QueueMove(float fStartMS, PhantomPoint to, float fLengthMS)
		{
			Queue(ActionType.MOVE, fStartMS, fLengthMS).pTo = to.Clone();
		}

		/// <summary>
		/// Moves at fSpeed screen fractions a second; the length follows from the distance when the
		/// move starts.
		/// </summary>
		public void QueueMoveAtSpeed(float fStartMS, PhantomPoint to, float fSpeed)
		{
			SpriteAction a = Queue(ActionType.MOVE, fStartMS, 0.0f);
			a.pTo = to.Clone();
			a.fSpeed = fSpeed;
		}

		/// <summary>
		/// Moves along a parabola: straight from one point to the other, bent upwards (downwards for a
		/// negative fSkew) by fSkew at the middle.
		/// </summary>
		public void QueueSkewedParabola(float fStartMS, PhantomPoint from, PhantomPoint to, float fSkew, float fLengthMS)
		{
			SpriteAction a = Queue(ActionType.PARABOLA, fStartMS, fLengthMS);
			a.pFrom = from.Clone();
			a.pTo = to.Clone();
			a.fTo = fSkew;
		}

		public void QueueSkewedParabola(float fStartMS, PhantomPoint to, float fSkew, float fLengthMS)
		{
			SpriteAction a = Queue(ActionType.PARABOLA, fStartMS, fLengthMS);
			a.pTo = to.Clone();
			a.fTo = fSkew;
		}

		/// <summary>
		/// As QueueSkewedParabola, bent sideways.
		/// </summary>
		public void QueueSkewedParabolaHorizontal(float fStartMS, PhantomPoint from, PhantomPoint to, float fSkew, float fLengthMS)
		{
			SpriteAction a = Queue(ActionType.PARABOLA_HORIZONTAL, fStartMS, fLengthMS);
			a.pFrom = from.Clone();
			a.pTo = to.Clone();
			a.fTo = fSkew;
		}

		public void QueueScale(float fStartMS, float fFrom, float fTo, float fLengthMS)
		{
			SpriteAction a = Queue(ActionType.SCALE, fStartMS, fLengthMS);
			a.fFrom = fFrom;
			a.fTo = fTo;
		}

		public void QueueVisible(float fStartMS, bool bVisible)
		{
			Queue(ActionType.VISIBLE, fStartMS, 0.0f).bFlag = bVisible;
		}

		/// <summary>
		/// Shows tiles iFirst to iLast, each for 1/fFPS of a second.
		/// </summary>
		public void QueueTileMapAnimation(float fStartMS, int iFirst, int iLast, float fFPS)
		{
			SpriteAction a = Queue(ActionType.TILEMAP_ANIMATION, fStartMS, (System.Math.Abs(iLast - iFirst) + 1) * 1000.0f / fFPS);
			a.iFirst = iFirst;
			a.iLast = iLast;
		}

		/// <summary>
		/// Shows tiles iLast down to iFirst.
		/// </summary>
		public void QueueBackwardsTileMapAnimation(float fStartMS, int iFirst, int iLast, float fFPS)
		{
			QueueTileMapAnimation(fStartMS, iLast, iFirst, fFPS);
		}

		public void QueuePlaySound(float fStartMS, PhantomSample sample)
		{
			QueuePlaySound(fStartMS, sample, false);
		}

		public void QueuePlaySound(float fStartMS, PhantomSample sample, bool bLoop)
		{
			SpriteAction a = Queue(ActionType.PLAY_SOUND, fStartMS, 0.0f);
			a.sample = sample;
			a.bFlag = bLoop;
		}

		public void QueueFadeInSound(float fStartMS, float fLengthMS, PhantomSample sample, bool bLoop)
		{
			QueueFadeInSound(fStartMS, fLengthMS, sample, bLoop, 100);
		}

		/// <summary>
		/// Starts the sample at volume 0 and raises it to iVolume (0..100) over the length.
		/// </summary>
		public void QueueFadeInSound(float fStartMS, float fLengthMS, PhantomSample sample, bool bLoop, int iVolume)
		{
			SpriteAction a = Queue(ActionType.FADE_IN_SOUND, fStartMS, fLengthMS);
			a.sample = sample;
			a.bFlag = bLoop;
			a.fTo = iVolume;
		}

		public void QueueFadeOutSound(float fStartMS, float fLengthMS, PhantomSample sample)
		{
			QueueFadeOutSound(fStartMS, fLengthMS, sample, true);
		}

		/// <summary>
		/// Lowers the sample to volume 0 over the length and stops it; bRestoreVolume gives it back
		/// its earlier volume for the next play.
		/// </summary>
		public void QueueFadeOutSound(float fStartMS, float fLengthMS, PhantomSample sample, bool bRestoreVolume)
		{
			SpriteAction a = Queue(ActionType.FADE_OUT_SOUND, fStartMS, fLengthMS);
			a.sample = sample;
			a.bFlag = bRestoreVolume;
		}

		public void QueueChangeText(float fStartMS, string text)
		{
			Queue(ActionType.CHANGE_TEXT, fStartMS, 0.0f).text = text;
		}

		public void QueueStartAnimation(float fStartMS)
		{
			Queue(ActionType.START_ANIMATION, fStartMS, 0.0f);
		}

		public void QueueStopAnimation(float fStartMS)
		{
			Queue(ActionType.STOP_ANIMATION, fStartMS, 0.0f);
		}

		/// <summary>
		/// Does nothing for its length, so ActionsComplete stays false until it ends.
		/// </summary>
		public void QueueDummyAction(float fStartMS, float fLengthMS)
		{
			Queue(ActionType.DUMMY, fStartMS, fLengthMS);
		}

		private SpriteAction Queue(ActionType eType, float fStartMS, float fLengthMS)
		{
			SpriteAction a = new SpriteAction();
			a.eType = eType;
			a.fStartMS = fStartMS;
			a.fLengthMS = fLengthMS;
			m_Actions.Add(a);
			return a;
		}

		/// <summary>
		/// Runs, in queue order, every action whose start time has come, and drops those that have
		/// reached their end.
		/// </summary>
		private void RunActions(float fNowMS)
		{
			for (int i = 0; i < m_Actions.Count; i++)
			{
				SpriteAction a = m_Actions[i];
				if (fNowMS < a.fStartMS)
					continue;
				if (!a.bStarted)
				{
					a.bStarted = true;
					BeginAction(a);
				}
				float fProgress = (a.fLengthMS > 0.0f) ? (fNowMS - a.fStartMS) / a.fLengthMS : 1.0f;
				if (fProgress > 1.0f)
					fProgress = 1.0f;
				ApplyAction(a, fProgress);
				if (fProgress >= 1.0f)
				{
					m_Actions.RemoveAt(i);
					i--;
				}
			}
		}

		private void BeginAction(SpriteAction a)
		{
			switch (a.eType)
			{
				case ActionType.FADE:
					if (float.IsNaN(a.fFrom))
						a.fFrom = m_fFade;
					break;
				case ActionType.MOVE:
				case ActionType.PARABOLA:
				case ActionType.PARABOLA_HORIZONTAL:
					if (a.pFrom == null)
						a.pFrom = m_MidPosition.Clone();
					if (a.fSpeed > 0.0f)
					{
						float dx = a.pTo.x - a.pFrom.x;
						float dy = a.pTo.y - a.pFrom.y;
						a.fLengthMS = (float)System.Math.Sqrt(dx * dx + dy * dy) / a.fSpeed * 1000.0f;
					}
					break;
				case ActionType.VISIBLE:
					m_bVisible = a.bFlag;
					break;
				case ActionType.PLAY_SOUND:
					if (a.sample != null)
					{
						if (a.bFlag)
							a.sample.Loop();
						else
							a.sample.Play();
					}
					break;
				case ActionType.FADE_IN_SOUND:
					if (a.sample != null)
					{
						if (a.bFlag)
							a.sample.Loop();
						else
							a.sample.Play();
						a.sample.SetVolume(0.0f);
					}
					break;
				case ActionType.FADE_OUT_SOUND:
					if (a.sample != null)
						a.fFrom = a.sample.GetVolume();
					break;
				case ActionType.CHANGE_TEXT:
					m_strText = a.text;
					break;
				case ActionType.START_ANIMATION:
					m_bAnimating = true;
					if (m_pAnimatingTileMap != null)
						m_pAnimatingTileMap.StartAnimating();
					if (m_pParticleSystem != null)
						m_pParticleSystem.Start();
					break;
				case ActionType.STOP_ANIMATION:
					m_bAnimating = false;
					if (m_pAnimatingTileMap != null)
						m_pAnimatingTileMap.StopAnimating();
					if (m_pParticleSystem != null)
						m_pParticleSystem.Stop();
					break;
			}
		}

		private void ApplyAction(SpriteAction a, float p)
		{
			switch (a.eType)
			{
				case ActionType.FADE:
					m_fFade = p >= 1.0f ? a.fTo : a.fFrom + (a.fTo - a.fFrom) * p;
					break;
				case ActionType.MOVE:
					// A finished move stands exactly on its target.
					m_MidPosition = p >= 1.0f ? a.pTo.Clone() : new PhantomPoint(a.pFrom.x + (a.pTo.x - a.pFrom.x) * p, a.pFrom.y + (a.pTo.y - a.pFrom.y) * p);
					break;
				case ActionType.PARABOLA:
					m_MidPosition = new PhantomPoint(a.pFrom.x + (a.pTo.x - a.pFrom.x) * p, a.pFrom.y + (a.pTo.y - a.pFrom.y) * p - a.fTo * 4.0f * p * (1.0f - p));
					break;
				case ActionType.PARABOLA_HORIZONTAL:
					m_MidPosition = new PhantomPoint(a.pFrom.x + (a.pTo.x - a.pFrom.x) * p + a.fTo * 4.0f * p * (1.0f - p), a.pFrom.y + (a.pTo.y - a.pFrom.y) * p);
					break;
				case ActionType.SCALE:
					SetScale(a.fFrom + (a.fTo - a.fFrom) * p);
					break;
				case ActionType.TILEMAP_ANIMATION:
					int iSteps = System.Math.Abs(a.iLast - a.iFirst);
					int iStep = (int)(p * (iSteps + 1));
					if (iStep > iSteps)
						iStep = iSteps;
					m_iCurrentTile = a.iFirst + (a.iLast >= a.iFirst ? iStep : -iStep);
					break;
				case ActionType.FADE_IN_SOUND:
					if (a.sample != null)
						a.sample.SetVolume(a.fTo * p);
					break;
				case ActionType.FADE_OUT_SOUND:
					if (a.sample != null)
					{
						a.sample.SetVolume(a.fFrom * (1.0f - p));
						if (p >= 1.0f)
						{
							a.sample.Stop();
							if (a.bFlag)
								a.sample.SetVolume(a.fFrom);
						}
					}
					break;
			}
		}
	}
}
