// Stand-in for what the analytics services (Kontagent, Adjust, Appboy) receive: every call is kept, and echoed where the host asks.
using System.Collections.Generic;
using System.IO;

public static class AnalyticsLog
{
	public static readonly List<string> Calls = new List<string>();

	public static TextWriter Echo;

	public static void Record(string call)
	{
		Calls.Add(call);
		if (Echo != null)
			Echo.WriteLine(call);
	}
}
