// Stand-in for the Phantom audio layer: a sample plays silently but keeps its state (playing, looping, volume 0..100, fade-in and fade-out on the engine clock).
using UnityEngine;

namespace RENNOTIA.Foundation
{
	public class PhantomSample
	{
		public string name = string.Empty;

		private bool m_bPlaying;
		private bool m_bLooping;
		private float m_fVolume = 100.0f;
		// A fade running on the engine clock; a fade-out stops the sample when it ends.
		private float m_fFadeStartMS = -1.0f;
		private float m_fFadeLengthMS;
		private float m_fFadeFrom;
		private float m_fFadeTo;
		private bool m_bStopAtFadeEnd;

		/// <summary>
		/// Binds the sample to a sound in the bundle; the sound itself is silent.
		/// </summary>
		public void LoadSound(PhantomAssetBundle bundle, string soundName)
		{
			name = soundName;
		}

		public void Play()
		{
			m_bPlaying = true;
			m_bLooping = false;
			m_fFadeStartMS = -1.0f;
		}

		public void Play(int iVolume)
		{
			Play();
			m_fVolume = iVolume;
		}

		public void Loop()
		{
			Play();
			m_bLooping = true;
		}

		public void Stop()
		{
			m_bPlaying = false;
			m_bLooping = false;
			m_fFadeStartMS = -1.0f;
		}

		public bool IsPlaying()
		{
			UpdateFade();
			return m_bPlaying;
		}

		public void SetVolume(float fVolume)
		{
			m_fVolume = fVolume;
		}

		public float GetVolume()
		{
			UpdateFade();
			return m_fVolume;
		}

		/// <summary>
		/// Starts the sample if it is not playing and raises the volume from 0 to its set volume
		/// over fMS.
		/// </summary>
		public void SetFadeIn(float fMS)
		{
			if (!m_bPlaying)
				Play();
			StartFade(fMS, 0.0f, m_fVolume, false);
		}

		/// <summary>
		/// Fades the volume to 0 over fMS from now, then stops and takes back the volume it had.
		/// </summary>
		public void SetFadeOut(float fMS)
		{
			if (m_bPlaying)
				StartFade(fMS, m_fVolume, 0.0f, true);
		}

		/// <summary>
		/// The fade from iStartVolume in iSteps steps; the steps only shape the curve, so it fades
		/// like SetFadeOut(fMS) from that volume.
		/// </summary>
		public void SetFadeOut(float fMS, int iStartVolume, int iSteps)
		{
			m_fVolume = iStartVolume;
			SetFadeOut(fMS);
		}

		private void StartFade(float fMS, float fFrom, float fTo, bool bStopAtEnd)
		{
			m_fFadeStartMS = PhantomUtil.PhantomGetTimeMS();
			m_fFadeLengthMS = fMS;
			m_fFadeFrom = fFrom;
			m_fFadeTo = fTo;
			m_bStopAtFadeEnd = bStopAtEnd;
			m_fVolume = fFrom;
		}

		private void UpdateFade()
		{
			if (m_fFadeStartMS < 0.0f)
				return;
			float fElapsed = PhantomUtil.PhantomGetTimeMS() - m_fFadeStartMS;
			if (fElapsed < m_fFadeLengthMS)
			{
				m_fVolume = m_fFadeFrom + (m_fFadeTo - m_fFadeFrom) * fElapsed / m_fFadeLengthMS;
				return;
			}
			m_fFadeStartMS = -1.0f;
			if (m_bStopAtFadeEnd)
			{
				Stop();
				m_fVolume = m_fFadeFrom;
			}
			else
				m_fVolume = m_fFadeTo;
		}
	}
}
