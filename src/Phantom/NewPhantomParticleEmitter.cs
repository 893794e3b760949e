using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// One emitter of an EFX effect. Positions are screen fractions (0..1 of the emitter's
	/// resolution), velocities fractions a second, accelerations fractions a second squared; times
	/// (duration, start offset, lifetimes, tile interval, wave period) are in ms. From Start it waits
	/// emitterStartTimeOffset, then emits emissionRate particles a second for emissionDuration, never
	/// more than emitterQuota alive at once (no limit at 0). Each particle is a
	/// NewPhantomUnityParticle that works out its own state from its age.
	/// </summary>
	public class NewPhantomParticleEmitter
	{
		public const int EMITTER_TYPE_POINT = 0;
		public const int EMITTER_TYPE_CIRCLE = 1;
		public const int EMITTER_TYPE_RECT = 2;

		public NewPhantomParticleSystem parentSystem;
		public NewPhantomParticleMeshRenderable Renderable;
		public Texture2D texture;
		public PhantomArrayList<NewPhantomUnityParticle> particles = new PhantomArrayList<NewPhantomUnityParticle>();

		public short versionNumber;
		public string emitterName = string.Empty;
		public string particleFilename = string.Empty;
		public bool bAdditive;
		public bool bReverse;
		public float particleWidthPixels;
		public float particleHeightPixels;
		public short textureWidth;
		public short textureHeight;

		public float emissionDuration;
		public float emissionRate;
		public float emitterStartTimeOffset;
		public float emitterQuota;
		public PhantomPoint emitterLocation = new PhantomPoint(0.5f, 0.5f);
		public short emitterType;
		public float emitterTolerance;
		public float emitterCircleRadius;
		public float emitterRectWidth;
		public float emitterRectHeight;
		public float emitterResolutionWidth = 1280.0f;
		public float emitterResolutionHeight = 720.0f;
		public float emitterRotateRate;
		public bool bOutwardEmitting;
		public PhantomPoint scale = new PhantomPoint(1.0f, 1.0f);

		public float particleLifetimeMin;
		public float particleLifetimeMax;
		public float xVelMin;
		public float xVelMax;
		public float xAccelMin;
		public float xAccelMax;
		public float yVelMin;
		public float yVelMax;
		public float yAccelMin;
		public float yAccelMax;
		public bool bUseAngleSpread;
		public float velMin;
		public float velMax;
		public float angleDegrees;
		public float spreadDegrees;
		public float localAccelMin;
		public float localAccelMax;
		public float startScaleMin = 1.0f;
		public float startScaleMax = 1.0f;
		public float endScaleMin = 1.0f;
		public float endScaleMax = 1.0f;
		public float startRotationMin;
		public float startRotationMax;
		public float rotateRateMin;
		public float rotateRateMax;
		public bool bMatchRotationToDirection;
		public float startFadeMin = 1.0f;
		public float startFadeMax = 1.0f;
		public float endFadeMin = 1.0f;
		public float endFadeMax = 1.0f;
		public bool bWavy;
		public float amplitude;
		public float period;
		public PhantomColor startColorMin = new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);
		public PhantomColor startColorMax = new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);
		public PhantomColor endColorMin = new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);
		public PhantomColor endColorMax = new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);
		public bool bAllParticlesUseSameColor;

		public bool bUseGravity;
		public bool bRelativeGravity;
		public bool bBlackHole;
		public float gravityXPos;
		public float gravityYPos;
		public float gravityRadius;
		public float gravityStrength = 1.0f;
		public float gravityPower = 1.0f;

		public bool bUseColorGradient;
		public bool bUseOpacityGradient;
		public bool bUseScaleGradient;
		public bool bUsePositionGradient;
		public PhantomColor[,] colorGradient;
		public float[,] opacityGradient;
		public float[,] scaleGradient;
		public float[,] positionGradient;

		public bool bUsesTilemap;
		public short tilemapFrameCount;
		public short tilemapFramesPerLine;
		public short tilemapLines;
		public float tileMapBorderX;
		public float tileMapBorderY;
		public float tileMapUpdateInterval;
		public PhantomRect tilemapFrameSize = new PhantomRect();
		public bool bTileMapRandomFrame;

		public bool bUseClipRect;
		public bool bRelativeClipRect;
		public bool bNewStyleClipRect;
		public PhantomRect cliprect = new PhantomRect();
		public bool fullOffset;

		private bool m_bEmitting;
		private float m_fStartTimeMS;
		private int m_iEmitted;
		// The random point between the min and max colours that every particle takes when
		// bAllParticlesUseSameColor is set; drawn again at each Start.
		private float m_fSameColorStart;
		private float m_fSameColorEnd;

		public NewPhantomParticleEmitter(NewPhantomParticleSystem system)
		{
			parentSystem = system;
		}

		public void SetTexture(Texture2D texture2d)
		{
			texture = texture2d;
		}

		//==============================================================================
		// Play control

		public void Start()
		{
			m_bEmitting = true;
			m_fStartTimeMS = PhantomUtil.PhantomGetTimeMS();
			m_iEmitted = 0;
			m_fSameColorStart = Random.value;
			m_fSameColorEnd = Random.value;
		}

		/// <summary>
		/// Stops emitting; the live particles run out their lifetimes.
		/// </summary>
		public void Stop()
		{
			m_bEmitting = false;
		}

		public void KillAll()
		{
			m_bEmitting = false;
			particles.Clear();
		}

		/// <summary>
		/// True while it is waiting to emit, emitting, or has live particles.
		/// </summary>
		public bool IsAnimating()
		{
			return m_bEmitting || particles.Size() > 0;
		}

		/// <summary>
		/// How long a run lasts in ms: the start offset, the emission and the longest lifetime.
		/// </summary>
		public float GetEstimatedDuration()
		{
			return emitterStartTimeOffset + emissionDuration + particleLifetimeMax;
		}

		public void PlaceGravityWell(float fXPos, float fYPos)
		{
			gravityXPos = fXPos;
			gravityYPos = fYPos;
		}

		/// <summary>
		/// Mirrors the emitter about the middle of the screen: location, velocities, accelerations,
		/// emission angle and gravity well.
		/// </summary>
		public void Flip(bool bHorizontal, bool bVertical)
		{
			float fTemp;
			if (bHorizontal)
			{
				emitterLocation.x = 1.0f - emitterLocation.x;
				gravityXPos = 1.0f - gravityXPos;
				fTemp = xVelMin; xVelMin = -xVelMax; xVelMax = -fTemp;
				fTemp = xAccelMin; xAccelMin = -xAccelMax; xAccelMax = -fTemp;
				angleDegrees = 180.0f - angleDegrees;
				emitterRotateRate = -emitterRotateRate;
			}
			if (bVertical)
			{
				emitterLocation.y = 1.0f - emitterLocation.y;
				gravityYPos = 1.0f - gravityYPos;
				fTemp = yVelMin; yVelMin = -yVelMax; yVelMax = -fTemp;
				fTemp = yAccelMin; yAccelMin = -yAccelMax; yAccelMax = -fTemp;
				angleDegrees = -angleDegrees;
				emitterRotateRate = -emitterRotateRate;
			}
		}

		/// <summary>
		/// A copy for another system, with its own particles, arrays and renderable; it is not
		/// playing.
		/// </summary>
		public NewPhantomParticleEmitter Clone(NewPhantomParticleSystem newSystem)
		{
			NewPhantomParticleEmitter copy = (NewPhantomParticleEmitter)MemberwiseClone();
			copy.parentSystem = newSystem;
			copy.particles = new PhantomArrayList<NewPhantomUnityParticle>();
			copy.m_bEmitting = false;
			copy.emitterLocation = emitterLocation.Clone();
			copy.scale = scale.Clone();
			copy.tilemapFrameSize = new PhantomRect(tilemapFrameSize.x, tilemapFrameSize.y, tilemapFrameSize.w, tilemapFrameSize.h);
			copy.cliprect = new PhantomRect(cliprect.x, cliprect.y, cliprect.w, cliprect.h);
			copy.startColorMin = CopyColor(startColorMin);
			copy.startColorMax = CopyColor(startColorMax);
			copy.endColorMin = CopyColor(endColorMin);
			copy.endColorMax = CopyColor(endColorMax);
			if (colorGradient != null)
				copy.colorGradient = (PhantomColor[,])colorGradient.Clone();
			if (opacityGradient != null)
				copy.opacityGradient = (float[,])opacityGradient.Clone();
			if (scaleGradient != null)
				copy.scaleGradient = (float[,])scaleGradient.Clone();
			if (positionGradient != null)
				copy.positionGradient = (float[,])positionGradient.Clone();
			if (Renderable != null)
			{
				copy.Renderable = NewPhantomParticleMeshRenderable.Create(Renderable.gameObject.name);
				copy.Renderable.Parent = copy;
				copy.Renderable.Visible = Renderable.Visible;
				copy.Renderable.Color = Renderable.Color;
				copy.Renderable.Pivot = Renderable.Pivot;
				copy.Renderable.ScreenSize = Renderable.ScreenSize;
				copy.Renderable.Transform.localScale = Renderable.Transform.localScale;
			}
			return copy;
		}

		//==============================================================================
		// Per frame

		/// <summary>
		/// fXOffset, fYOffset move the emitter from its location (the system passes the offset of its
		/// position from the middle of the screen). Emits what is due, then updates every particle
		/// and drops the expired ones.
		/// </summary>
		public void Update(float fXOffset, float fYOffset)
		{
			float fNowMS = PhantomUtil.PhantomGetTimeMS();
			if (m_bEmitting)
			{
				float fEmitStartMS = m_fStartTimeMS + emitterStartTimeOffset;
				if (fNowMS >= fEmitStartMS)
				{
					float fElapsedMS = Mathf.Min(fNowMS, fEmitStartMS + emissionDuration) - fEmitStartMS;
					int iDue = (int)(fElapsedMS / 1000.0f * emissionRate);
					while (m_iEmitted < iDue)
					{
						m_iEmitted++;
						if (emitterQuota <= 0 || particles.Size() < emitterQuota)
							particles.Add(CreateParticle(fNowMS, fElapsedMS, fXOffset, fYOffset));
					}
					if (fNowMS >= fEmitStartMS + emissionDuration)
						m_bEmitting = false;
				}
			}

			for (int i = 0; i < particles.Size(); i++)
			{
				particles[i].Update();
				if (particles[i].bExpired)
				{
					particles.RemoveAt(i);
					i--;
				}
			}
		}

		/// <summary>
		/// The renderer would build one quad a particle (inside the clip rect when it has one); only
		/// the count is kept on the renderable.
		/// </summary>
		public void Draw(bool bFlag)
		{
			if (Renderable == null)
				return;
			int iQuads = 0;
			for (int i = 0; i < particles.Size(); i++)
			{
				if (!bUseClipRect || cliprect.Contains(particles[i].position))
					iQuads++;
			}
			Renderable.QuadCount = iQuads;
		}

		private NewPhantomUnityParticle CreateParticle(float fNowMS, float fElapsedMS, float fXOffset, float fYOffset)
		{
			NewPhantomUnityParticle p = new NewPhantomUnityParticle(this);
			p.createTime = fNowMS;
			p.lastUpdateTime = fNowMS;
			p.lifetime = Random.Range(particleLifetimeMin, particleLifetimeMax);

			// Where it starts: the emitter point, or a random point in its circle or rect.
			float fX = emitterLocation.x + fXOffset;
			float fY = emitterLocation.y + fYOffset;
			float fOutX = 0.0f;
			float fOutY = 0.0f;
			if (emitterType == EMITTER_TYPE_CIRCLE)
			{
				float fAngle = Random.Range(0.0f, 2.0f * Mathf.PI);
				float fRadius = emitterCircleRadius * Mathf.Sqrt(Random.value);
				fOutX = Mathf.Cos(fAngle);
				fOutY = Mathf.Sin(fAngle);
				fX += fOutX * fRadius * emitterResolutionHeight / emitterResolutionWidth;
				fY += fOutY * fRadius;
			}
			else if (emitterType == EMITTER_TYPE_RECT)
			{
				fX += Random.Range(-emitterRectWidth / 2.0f, emitterRectWidth / 2.0f);
				fY += Random.Range(-emitterRectHeight / 2.0f, emitterRectHeight / 2.0f);
			}
			p.initialPosition = new PhantomPoint(fX, fY);
			p.position = new PhantomPoint(fX, fY);
			p.offset = new PhantomPoint(0.0f, 0.0f);

			// How it moves: a speed along an angle (turning with the emitter, or outwards from a
			// circle), or separate x and y velocities.
			if (bUseAngleSpread || (bOutwardEmitting && emitterType == EMITTER_TYPE_CIRCLE))
			{
				float fSpeed = Random.Range(velMin, velMax);
				float fAngle;
				if (bOutwardEmitting && emitterType == EMITTER_TYPE_CIRCLE)
					fAngle = Mathf.Atan2(fOutY, fOutX);
				else
					fAngle = (angleDegrees + emitterRotateRate * fElapsedMS / 1000.0f + Random.Range(-spreadDegrees / 2.0f, spreadDegrees / 2.0f)) * Mathf.Deg2Rad;
				p.xVel = fSpeed * Mathf.Cos(fAngle);
				p.yVel = fSpeed * Mathf.Sin(fAngle);
			}
			else
			{
				p.xVel = Random.Range(xVelMin, xVelMax);
				p.yVel = Random.Range(yVelMin, yVelMax);
			}
			p.xAcceleration = Random.Range(xAccelMin, xAccelMax);
			p.yAcceleration = Random.Range(yAccelMin, yAccelMax);
			// The local acceleration pushes along the particle's own direction of travel.
			float fLocalAccel = Random.Range(localAccelMin, localAccelMax);
			float fVel = Mathf.Sqrt(p.xVel * p.xVel + p.yVel * p.yVel);
			if (fVel > 0.0f)
			{
				p.localXAccel = fLocalAccel * p.xVel / fVel;
				p.localYAccel = fLocalAccel * p.yVel / fVel;
			}

			p.startScale = Random.Range(startScaleMin, startScaleMax);
			p.endScale = Random.Range(endScaleMin, endScaleMax);
			p.scale = p.startScale;
			p.startRotation = Random.Range(startRotationMin, startRotationMax);
			p.rotateRate = Random.Range(rotateRateMin, rotateRateMax);
			p.rotate = p.startRotation;
			p.startFade = Random.Range(startFadeMin, startFadeMax);
			p.endFade = Random.Range(endFadeMin, endFadeMax);
			p.fade = p.startFade;
			p.startColor = LerpColor(startColorMin, startColorMax, bAllParticlesUseSameColor ? m_fSameColorStart : Random.value);
			p.endColor = LerpColor(endColorMin, endColorMax, bAllParticlesUseSameColor ? m_fSameColorEnd : Random.value);
			p.color = CopyColor(p.startColor);
			p.width = particleWidthPixels * scale.x / emitterResolutionWidth;
			p.height = particleHeightPixels * scale.y / emitterResolutionHeight;

			if (bUseGravity)
			{
				p.gravityXPos = gravityXPos + (bRelativeGravity ? fXOffset : 0.0f);
				p.gravityYPos = gravityYPos + (bRelativeGravity ? fYOffset : 0.0f);
			}

			p.tilemapCurrentFrame = (bUsesTilemap && bTileMapRandomFrame && tilemapFrameCount > 0) ? Random.Range(0, tilemapFrameCount) : 0;
			p.timeSinceLastFrameUpdate = fNowMS;
			p.opacityIndex = Random.Range(0, 128);
			p.colorIndex = Random.Range(0, 128);
			p.scaleIndex = Random.Range(0, 128);
			p.positionIndex = Random.Range(0, 128);
			return p;
		}

		private static PhantomColor LerpColor(PhantomColor a, PhantomColor b, float t)
		{
			return new PhantomColor(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		private static PhantomColor CopyColor(PhantomColor c)
		{
			return new PhantomColor(c.r, c.g, c.b, c.a);
		}
	}
}
