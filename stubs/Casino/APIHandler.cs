// Stand-in for the casino's game server API client: ready once the host has logged the player in.
namespace RENNOTIA.Foundation.CALTANEX.Api
{
	public static class APIHandler
	{
		public static bool IsReady = false;

		public static string BuildNumber
		{
			get { return UnityEngine.Application.version; }
		}
	}
}
