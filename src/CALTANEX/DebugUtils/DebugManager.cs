namespace RENNOTIA.Foundation.CALTANEX.DebugUtils
{
	public static class DebugManager
	{
		/// <summary>
		/// Turns the games' cheats on or off.
		/// </summary>
		public static void SetCheatEnabled(bool bEnabled)
		{
			PhantomGame.CONFIG_IsCheatingEnabled = bEnabled;
		}
	}
}
