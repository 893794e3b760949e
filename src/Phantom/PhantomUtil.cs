namespace RENNOTIA.Foundation
{
	public static class PhantomUtil
	{
		public static string GetFormattedCreditsString(this long credits)
		{
			return string.Format("{0:n0}", credits);
		}
	}
}
