namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Ids of the OBDEREL games' bonus rounds, as bonus queue entries carry them.
	/// </summary>
	public static class OBDERELSlotUtils
	{
		public const int MAD_HATTER_BONUS = 1;
		public const int QUEENS_BONUS = 2;
	}
}
