// Stand-in for the Phantom 2D renderer (part: texture). Draws nothing; keeps the source texture, the drawn size (screen fractions) and the source rect.
using UnityEngine;

namespace RENNOTIA.Foundation
{
	public class PhantomTexture
	{
		// The layout the games are drawn for; a texture's pixels map onto it.
		public const float LAYOUT_WIDTH = 1280.0f;
		public const float LAYOUT_HEIGHT = 720.0f;

		private Texture2D m_Texture;
		private float m_fWidth;
		private float m_fHeight;
		private PhantomRect m_SourceRect;

		/// <summary>
		/// Drawn at its pixel size on the 1280x720 layout; a missing texture has no size.
		/// </summary>
		public PhantomTexture(Texture2D texture)
		{
			m_Texture = texture;
			if (texture != null)
			{
				m_fWidth = texture.width / LAYOUT_WIDTH;
				m_fHeight = texture.height / LAYOUT_HEIGHT;
			}
			m_SourceRect = new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f);
		}

		public PhantomTexture(Texture2D texture, float fWidth, float fHeight)
			: this(texture, fWidth, fHeight, new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f))
		{
		}

		public PhantomTexture(Texture2D texture, float fWidth, float fHeight, PhantomRect sourceRect)
		{
			m_Texture = texture;
			m_fWidth = fWidth;
			m_fHeight = fHeight;
			m_SourceRect = sourceRect;
		}

		/// <summary>
		/// A named frame of the sheets in the JSON data, sized on a canvas of iCanvasWidth x
		/// iCanvasHeight pixels.
		/// </summary>
		public PhantomTexture(PhantomJSONData jsonData, string frameName, int iCanvasWidth, int iCanvasHeight)
		{
			PhantomJSONData.Frame frame = jsonData != null ? jsonData.GetFrame(frameName) : null;
			m_SourceRect = new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f);
			if (frame != null)
			{
				m_Texture = frame.texture;
				m_fWidth = frame.w / iCanvasWidth;
				m_fHeight = frame.h / iCanvasHeight;
			}
		}

		public float GetWidth()
		{
			return m_fWidth;
		}

		public float GetHeight()
		{
			return m_fHeight;
		}

		public void DrawMid(PhantomPoint mid)
		{
		}

		public void DrawMid(PhantomPoint mid, RenderTransform transform)
		{
		}

		public void DrawMid(float fX, float fY)
		{
		}

		public void DrawMid(float fX, float fY, RenderTransform transform)
		{
		}

		public void DrawMidXY(float fX, float fY, RenderTransform transform)
		{
		}

		public void Draw(PhantomRect drawRect, PhantomRect sourceRect)
		{
		}

		public void Draw(PhantomRect drawRect, PhantomRect sourceRect, RenderTransform transform)
		{
		}
	}
}
