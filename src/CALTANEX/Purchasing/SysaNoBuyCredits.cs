using RENNOTIA.Foundation.CALTANEX.Modal;

namespace RENNOTIA.Foundation.CALTANEX.Purchasing
{
	/// <summary>
	/// The buy-credits store; only one is open at a time.
	/// </summary>
	public class SysaNoBuyCredits : SysaNoModal<SysaNoBuyCredits>
	{
		private static SysaNoBuyCredits s_instance;

		public static void Show()
		{
			if (s_instance == null)
			{
				s_instance = Create();
			}
		}
	}
}
