// Stand-in for the Adjust attribution SDK wrapper: records the events it is sent.
public static class AdjustSDK
{
	public static void InitTokens()
	{
		AnalyticsLog.Record("adjust init");
	}

	public static void CALTANEXStartEvent()
	{
		AnalyticsLog.Record("adjust start");
	}

	public static void CALTANEXRegisterEvent()
	{
		AnalyticsLog.Record("adjust register");
	}

	public static void IAPEvent(long pennies, string currency, string transactionId)
	{
		AnalyticsLog.Record("adjust iap " + pennies + " " + currency + " " + transactionId);
	}
}
