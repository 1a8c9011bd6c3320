// Stand-in for the AppsFlyer SDK (AppsFlyer): there is no attribution service here; calls are ignored.
using System.Collections.Generic;

public static class AppsFlyer
{
	public static void setAppsFlyerKey(string key)
	{
	}

	public static void setAppID(string appId)
	{
	}

	public static void init(string devKey)
	{
	}

	public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
	{
	}
}
