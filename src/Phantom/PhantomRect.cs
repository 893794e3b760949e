namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A rectangle in screen fractions: x, y is the top-left corner, w, h the size.
	/// </summary>
	public class PhantomRect
	{
		public float x;
		public float y;
		public float w;
		public float h;

		public PhantomRect()
		{
		}

		public PhantomRect(float fX, float fY, float fW, float fH)
		{
			x = fX;
			y = fY;
			w = fW;
			h = fH;
		}

		public PhantomPoint Center()
		{
			return new PhantomPoint(x + w / 2.0f, y + h / 2.0f);
		}

		public bool Contains(PhantomPoint p)
		{
			return p.x >= x && p.x <= x + w && p.y >= y && p.y <= y + h;
		}
	}
}
