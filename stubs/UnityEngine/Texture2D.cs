// Stand-in for the Unity engine (part: Texture, Texture2D). Blank textures: only the size and settings are kept.
namespace UnityEngine
{
	public class Texture : Object
	{
		internal int m_Width;
		internal int m_Height;

		public virtual int width
		{
			get { return m_Width; }
			set { m_Width = value; }
		}

		public virtual int height
		{
			get { return m_Height; }
			set { m_Height = value; }
		}
	}

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			m_Width = width;
			m_Height = height;
		}

		// Takes the width and height from a PNG or JPEG header; other data keeps the size.
		public bool LoadImage(byte[] data)
		{
			int w, h;
			if (!ReadImageSize(data, out w, out h))
				return false;
			m_Width = w;
			m_Height = h;
			return true;
		}

		// A blank texture sized from the image's header, or 1x1 when the header is not PNG or JPEG.
		internal static Texture2D FromImageBytes(byte[] data, string name)
		{
			Texture2D t = new Texture2D(1, 1);
			t.LoadImage(data);
			t.name = name ?? "";
			return t;
		}

		internal static bool ReadImageSize(byte[] d, out int width, out int height)
		{
			width = height = 0;
			if (d == null)
				return false;
			if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
			{
				width = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
				height = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
				return true;
			}
			if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
			{
				int i = 2;
				while (i + 9 < d.Length && d[i] == 0xFF)
				{
					int marker = d[i + 1];
					int len = (d[i + 2] << 8) | d[i + 3];
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
					{
						height = (d[i + 5] << 8) | d[i + 6];
						width = (d[i + 7] << 8) | d[i + 8];
						return true;
					}
					i += 2 + len;
				}
			}
			return false;
		}
	}
}
