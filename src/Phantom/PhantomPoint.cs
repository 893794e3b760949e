using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A point in screen fractions (0..1 each way, top-left origin). A class: copies share it
	/// unless Clone is called.
	/// </summary>
	public class PhantomPoint
	{
		public float x;
		public float y;

		public PhantomPoint()
		{
		}

		public PhantomPoint(float fX, float fY)
		{
			x = fX;
			y = fY;
		}

		public PhantomPoint Clone()
		{
			return new PhantomPoint(x, y);
		}

		/// <summary>
		/// Gives a new point turned by fRadians around center; this point is left as it is.
		/// </summary>
		public PhantomPoint RotateAroundPoint(PhantomPoint center, float fRadians)
		{
			float fCos = Mathf.Cos(fRadians);
			float fSin = Mathf.Sin(fRadians);
			float dx = x - center.x;
			float dy = y - center.y;
			return new PhantomPoint(center.x + dx * fCos - dy * fSin, center.y + dx * fSin + dy * fCos);
		}
	}
}
