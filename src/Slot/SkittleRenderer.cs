namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Draws the payline number markers (skittles) left and right of the reels; the offsets move
	/// each side's draw rects.
	/// </summary>
	public class SkittleRenderer
	{
		public PhantomPoint drawRectOffsetL = new PhantomPoint(0, 0);
		public PhantomPoint drawRectOffsetR = new PhantomPoint(0, 0);

		public void SetDrawRectOffsetL(float fX, float fY)
		{
			drawRectOffsetL = new PhantomPoint(fX, fY);
		}

		public void SetDrawRectOffsetR(float fX, float fY)
		{
			drawRectOffsetR = new PhantomPoint(fX, fY);
		}
	}
}
