// Stand-in for the casino's game server connection: it is waiting while a request is out; the host answers requests at once.
public static class StaticClient
{
	public static bool WaitingForServerResponse = false;

	public static bool GetWaitingForServerResponse()
	{
		return WaitingForServerResponse;
	}
}
