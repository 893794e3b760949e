// Stand-in for the Phantom 2D renderer (part: tile map). Draws nothing; keeps the frames (from the sheet data) and the drawn size in screen fractions.
namespace RENNOTIA.Foundation
{
	public class PhantomTileMap
	{
		private PhantomJSONData.Frame[] m_Frames;
		private float m_fDrawWidth;
		private float m_fDrawHeight;

		/// <summary>
		/// The frame named name, or else the frames name0, name1, ...
		/// </summary>
		public PhantomTileMap(PhantomJSONData jsonData, string name, int iCanvasWidth, int iCanvasHeight)
			: this(jsonData, name, iCanvasWidth, iCanvasHeight, 1.0f, 1.0f)
		{
		}

		public PhantomTileMap(PhantomJSONData jsonData, string name, int iCanvasWidth, int iCanvasHeight, float fXScale, float fYScale)
			: this(jsonData, FrameNames(jsonData, name), iCanvasWidth, iCanvasHeight, fXScale, fYScale)
		{
		}

		public PhantomTileMap(PhantomJSONData jsonData, string[] frameNames, int iCanvasWidth, int iCanvasHeight, float fXScale, float fYScale)
		{
			m_Frames = new PhantomJSONData.Frame[frameNames.Length];
			for (int i = 0; i < frameNames.Length; i++)
			{
				m_Frames[i] = jsonData != null ? jsonData.GetFrame(frameNames[i]) : null;
				if (m_Frames[i] != null && m_fDrawWidth == 0.0f)
				{
					m_fDrawWidth = m_Frames[i].w / iCanvasWidth * fXScale;
					m_fDrawHeight = m_Frames[i].h / iCanvasHeight * fYScale;
				}
			}
		}

		private static string[] FrameNames(PhantomJSONData jsonData, string name)
		{
			int iCount = jsonData != null ? jsonData.CountFrames(name) : 0;
			if (iCount == 0)
				return new string[] { name };
			string[] names = new string[iCount];
			for (int i = 0; i < iCount; i++)
				names[i] = name + i;
			return names;
		}

		public int GetNumFrames()
		{
			return m_Frames.Length;
		}

		public float GetDrawWidth()
		{
			return m_fDrawWidth;
		}

		public float GetDrawHeight()
		{
			return m_fDrawHeight;
		}

		public void DrawMid(int iTile, PhantomPoint mid, RenderTransform transform)
		{
		}
	}
}
