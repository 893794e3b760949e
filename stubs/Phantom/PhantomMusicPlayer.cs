// Stand-in for the Phantom audio (part: payout music player). Plays silently through PhantomSample, keeping which loop is on.
namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Plays a loop until stopped, then its stinger.
	/// </summary>
	public class PhantomMusicPlayer
	{
		private PhantomSample m_pLoop;
		private PhantomSample m_pStinger;

		public void Start(PhantomSample loop, PhantomSample stinger, float fFadeInMS)
		{
			Stop();
			m_pLoop = loop;
			m_pStinger = stinger;
			if (m_pLoop != null)
				m_pLoop.Loop();
		}

		public void Stop()
		{
			if (m_pLoop == null)
				return;
			m_pLoop.Stop();
			m_pLoop = null;
			if (m_pStinger != null)
				m_pStinger.Play();
		}
	}
}
