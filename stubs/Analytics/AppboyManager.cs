// Stand-in for the Appboy engagement SDK wrapper: records the user attributes and events it is sent.
public static class AppboyManager
{
	public static void TrackPurchaseCompletion(string transactionId, long pennies, long credits, int level, bool success)
	{
		AnalyticsLog.Record("appboy purchase " + transactionId + " " + pennies + " " + credits + " " + level + " " + success);
	}

	public static void TrackLevelUp(long creditsReceived, long credits, int level)
	{
		AnalyticsLog.Record("appboy levelup " + creditsReceived + " " + credits + " " + level);
	}

	public static void UpdateAppboyUserId(string userId)
	{
		AnalyticsLog.Record("appboy user " + userId);
	}

	public static void UpdateAppboyUserAttribute(string key, int value)
	{
		AnalyticsLog.Record("appboy attribute " + key + "=" + value);
	}

	public static void UpdateAppboyUserAttribute(string key, string value)
	{
		AnalyticsLog.Record("appboy attribute " + key + "=" + value);
	}

	public static void UpdateAppboyEmail(string email)
	{
		AnalyticsLog.Record("appboy email " + email);
	}
}
