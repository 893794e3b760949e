namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// A symbol place of a Hydra reel: where it is drawn, its size and its render transform.
	/// </summary>
	public class HydraSymbol
	{
		PhantomPoint m_MidPosition;
		float m_fWidth;
		float m_fHeight;
		RenderTransform m_RenderTransform = new RenderTransform();

		public HydraSymbol(PhantomPoint mid, float fWidth, float fHeight)
		{
			m_MidPosition = mid;
			m_fWidth = fWidth;
			m_fHeight = fHeight;
		}

		public PhantomPoint GetMidPosition()
		{
			return m_MidPosition;
		}

		public float GetSymbolWidth()
		{
			return m_fWidth;
		}

		public float GetSymbolHeight()
		{
			return m_fHeight;
		}

		public RenderTransform GetRenderTransform()
		{
			return m_RenderTransform;
		}
	}
}
