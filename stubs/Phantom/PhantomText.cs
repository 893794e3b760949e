// Stand-in for the Phantom 2D renderer (part: text line). Draws nothing; keeps the text, font, colour and anchor.
namespace RENNOTIA.Foundation
{
	public class PhantomText
	{
		private PhantomFont m_pFont;
		private string m_sText = string.Empty;
		private PhantomColor m_Color = new PhantomColor(1, 1, 1, 1);
		private PhantomPoint m_Anchor = new PhantomPoint(0, 0);

		public PhantomText(PhantomFont pFont)
		{
			m_pFont = pFont;
		}

		public void SetFont(PhantomFont pFont)
		{
			m_pFont = pFont;
		}

		public void SetText(string text)
		{
			m_sText = text;
		}

		public string GetText()
		{
			return m_sText;
		}

		public void SetColor(PhantomColor color)
		{
			m_Color = color;
		}

		public void SetAnchorPosition(float fX, float fY)
		{
			m_Anchor = new PhantomPoint(fX, fY);
		}

		public void SetAnchorPosition(PhantomPoint anchor)
		{
			m_Anchor = anchor;
		}

		/// <summary>
		/// Lines the text up on its anchor's centre (the stand-in draws nothing, so it keeps nothing).
		/// </summary>
		public void SetCenterAligned()
		{
		}

		/// <summary>
		/// Lines the text up on its anchor's middle (the stand-in draws nothing, so it keeps nothing).
		/// </summary>
		public void SetMiddleAligned()
		{
		}

		public void Draw()
		{
		}

		public void Draw(RenderTransform transform)
		{
		}
	}
}
