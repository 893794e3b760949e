namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The music under a count-up: a sample started once or looped with a fade-in, and the stinger
	/// that ends it when it is stopped.
	/// </summary>
	public class PayoutMusic
	{
		PhantomSample m_pMusic;
		PhantomSample m_pStinger;

		/// <summary>
		/// Plays music once, fading in over fFadeInMS; Stop ends it with stinger.
		/// </summary>
		public void Start(PhantomSample music, PhantomSample stinger, float fFadeInMS)
		{
			Stop();
			m_pMusic = music;
			m_pStinger = stinger;
			m_pMusic.Play();
			m_pMusic.SetFadeIn(fFadeInMS);
		}

		/// <summary>
		/// Loops music, fading in over fFadeInMS; Stop ends it with stinger.
		/// </summary>
		public void Loop(PhantomSample music, PhantomSample stinger, float fFadeInMS)
		{
			Stop();
			m_pMusic = music;
			m_pStinger = stinger;
			m_pMusic.Loop();
			m_pMusic.SetFadeIn(fFadeInMS);
		}

		public bool IsPlaying()
		{
			return m_pMusic != null && m_pMusic.IsPlaying();
		}

		public void SetVolume(int iVolume)
		{
			if (m_pMusic != null)
				m_pMusic.SetVolume(iVolume);
		}

		public void SetFadeIn(float fMS)
		{
			if (m_pMusic != null)
				m_pMusic.SetFadeIn(fMS);
		}

		/// <summary>
		/// Stops the music; if it was still playing, its stinger plays.
		/// </summary>
		public void Stop()
		{
			if (IsPlaying())
			{
				m_pMusic.Stop();
				if (m_pStinger != null)
					m_pStinger.Play();
			}
			m_pMusic = null;
			m_pStinger = null;
		}
	}
}
