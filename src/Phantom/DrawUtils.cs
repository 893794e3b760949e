namespace RENNOTIA.Foundation
{
	/// <summary>
	/// The renderer's clip rectangle; nothing is drawn, so only the state is kept.
	/// </summary>
	public static class DrawUtils
	{
		public static PhantomRect CurrentClipRect;

		public static void SetClipRect(PhantomRect rect)
		{
			CurrentClipRect = rect;
		}

		public static void UnSetClipRect()
		{
			CurrentClipRect = null;
		}
	}
}
