// Stand-in for the device web-view plugin (WebMediator): no web view; the settings the game gives it are kept.
public static class WebMediator
{
	public static bool installed;
	public static string url;
	public static bool shown;
	public static int marginLeft, marginTop, marginRight, marginBottom;
	public static string[] urlKeywords;
	public static string urlEventObject;
	public static string[] urlEventMethods;

	public static void Install()
	{
		installed = true;
	}

	public static void ClearCache()
	{
	}

	public static void SetMargin(int left, int top, int right, int bottom)
	{
		marginLeft = left;
		marginTop = top;
		marginRight = right;
		marginBottom = bottom;
	}

	public static void LoadUrl(string u)
	{
		url = u;
	}

	public static void SetUrlEvent(string[] keywords, string objectName, string[] methods)
	{
		urlKeywords = keywords;
		urlEventObject = objectName;
		urlEventMethods = methods;
	}

	public static void Show()
	{
		shown = true;
	}

	public static void Hide()
	{
		shown = false;
	}
}
