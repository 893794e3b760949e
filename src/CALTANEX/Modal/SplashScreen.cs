using System.Collections.Generic;

namespace RENNOTIA.Foundation.CALTANEX.Modal
{
	/// <summary>
	/// The startup splash; it stays up while any owner still holds it.
	/// </summary>
	public static class SplashScreen
	{
		private static readonly HashSet<object> s_owners = new HashSet<object>();

		public static void Show(object owner)
		{
			s_owners.Add(owner);
		}

		public static void Hide(object owner)
		{
			s_owners.Remove(owner);
		}
	}
}
