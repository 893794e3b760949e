namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// An OBDEREL five-by-four slot whose controller sets ActivateHHSROnMaxBet.
	/// </summary>
	public abstract class OBDERELFiveByFourHhsrSlotGame : OBDERELFiveByFourSlotGame
	{
		/// <summary>
		/// Set by a controller; nothing reads it.
		/// </summary>
		public static bool ActivateHHSROnMaxBet = false;
	}
}
