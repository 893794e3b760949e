namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A symbol place on the reels; rows 1 to 3 are the visible ones.
	/// </summary>
	public class SlotSymbolPosition
	{
		public int reel;
		public int row;

		public SlotSymbolPosition(int iReel, int iRow)
		{
			reel = iReel;
			row = iRow;
		}
	}
}
