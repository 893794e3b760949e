namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Red, green, blue and alpha, each 0..1.
	/// </summary>
	public class PhantomColor
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public PhantomColor()
		{
			r = g = b = a = 1.0f;
		}

		public PhantomColor(float fR, float fG, float fB, float fA)
		{
			r = fR;
			g = fG;
			b = fB;
			a = fA;
		}
	}
}
