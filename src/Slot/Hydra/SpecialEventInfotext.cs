namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// An info text that belongs to a special event of the game: the event's id, its count (spins,
	/// picks ...) and its value.
	/// </summary>
	public class SpecialEventInfotext : HydraInfotext
	{
		public int iEventID;
		public int iEventCount;
		public int iEventValue;

		public SpecialEventInfotext(int iID, int iCount, int iValue)
		{
			iEventID = iID;
			iEventCount = iCount;
			iEventValue = iValue;
		}
	}
}
