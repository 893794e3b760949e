// Stand-in for the Kontagent analytics plugin: records the session and every event it is sent.
using System.Collections.Generic;
using Newtonsoft.Json;

public static class KontagentBinding
{
	public static void startSession(string apiKey, bool testMode, string senderId)
	{
		AnalyticsLog.Record("kontagent startSession " + senderId);
	}

	public static void stopSession()
	{
		AnalyticsLog.Record("kontagent stopSession");
	}

	public static void customEvent(string eventName, Dictionary<string, string> data)
	{
		AnalyticsLog.Record("kontagent " + eventName + " " + JsonConvert.SerializeObject(data));
	}

	public static void revenueTracking(int value, Dictionary<string, string> data)
	{
		AnalyticsLog.Record("kontagent revenue " + value + " " + JsonConvert.SerializeObject(data));
	}
}
