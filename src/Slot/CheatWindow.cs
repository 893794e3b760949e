namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The cheat window's settings the games read.
	/// </summary>
	public static class CheatWindow
	{
		/// <summary>
		/// Holds free spins between spins until cleared.
		/// </summary>
		public static bool bPauseBetweenFreeSpins;

		public static bool IsPausedBetweenFreeSpins()
		{
			return bPauseBetweenFreeSpins;
		}
	}
}
