// Stand-in for the device web-view plugin (WebMediator): no web view; the calls do nothing.
public static class WebMediator
{
	public static void Install()
	{
	}

	public static void ClearCache()
	{
	}

	public static void SetMargin(int left, int top, int right, int bottom)
	{
	}

	public static void LoadUrl(string u)
	{
	}

	public static void SetUrlEvent(string[] keywords, string objectName, string[] methods)
	{
	}

	public static void Show()
	{
	}

	public static void Hide()
	{
	}
}
