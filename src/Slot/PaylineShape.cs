namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A payline: the visible row (1 to 3) it crosses on each reel.
	/// </summary>
	public class PaylineShape
	{
		public int[] paylineIndexes;

		public PaylineShape(int[] rows)
		{
			paylineIndexes = rows;
		}
	}
}
