// Stand-in for the Flurry and Umeng (MobclickAgent) analytics plugins: no-ops.
using System.Collections.Generic;

public static class FlurryAgent
{
	public static void logEvent(string name, Dictionary<string, string> parameters)
	{
	}

	public static void onStartSession()
	{
	}

	public static void onEndSession()
	{
	}
}

public static class MobclickAgent
{
	public static void onEvent(string name, Dictionary<string, string> parameters)
	{
	}

	public static void onPause()
	{
	}

	public static void onResume()
	{
	}
}
